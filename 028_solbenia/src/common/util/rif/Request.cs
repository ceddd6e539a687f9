/*
 * Request carries an integer method id and an argument array, and can write itself to a storable
 * stream and read itself back. storeObject writes the id, then the array. restoreObject reads them
 * in that same order, so the two methods must change together or stored data will no longer read
 * back.
 */
#pragma warning disable 1591

namespace common.util.rif
{
	using System.Runtime.CompilerServices;
	
	
	[global::IKVM.Attributes.SourceFileAttribute("Request.java")]
	public partial class Request : global::java.lang.Object
	{
		
		
		private int method_id;
		
		private object[] args;
		
		public const string CLSID = "$Id: Request.java,v 1.1 2008-05-15 09:34:39 jdoe Exp $";
		
		public virtual int getMethodId()
		{
			return method_id;
		}
		
		public virtual object[] getArgs()
		{
			return args;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 174, 104, 102, 144, 103, 103 })]
		
		public Request(int method_id, object[] args)
		{
			// A null array is rejected here, so a freshly built Request always has an array, even
			// if it is empty.
			if (args == null)
			{
				global::System.String throwMessage = "args";
				throw new global::java.lang.IllegalArgumentException(throwMessage);
			}
			this.method_id = method_id;
			this.args = args;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 7, 108, 108 })]
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public virtual void storeObject(global::common.util.storable.StorableOutputStream output_stream)
		{
			output_stream.writeInt(method_id);
			// The id is written before the arguments. restoreObject depends on exactly this order.
			output_stream.writeObject(args);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 12, 108, 118 })]
		
		public virtual void restoreObject(global::common.util.storable.StorableInputStream input_stream)
		{
			method_id = input_stream.readInt();
			// If the stored object is not an object[], the cast throws InvalidCastException. A
			// stored null passes through as null, which the constructor would not have allowed.
			args = (object[]) input_stream.readObject();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort)67)]
		public override string toString()
		{
			// The id and arguments appear in braces, for example "Request{methodId=3, args="
			// followed by the array text and "}".
			return new global::java.lang.StringBuffer().append("Request{methodId=").append(method_id).append(", args=").append(global::com.talviren.util.Arrays.toString(args)).append('}').toString();
		}
	}
}
