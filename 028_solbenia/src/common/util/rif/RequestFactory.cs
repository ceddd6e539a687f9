/*
 * Builds Request objects from a Method descriptor and a caller-supplied argument array. Only the
 * method's id is kept, and the factory holds no state of its own.
 */
#pragma warning disable 1591

namespace common.util.rif
{
	[global::IKVM.Attributes.SourceFileAttribute("RequestFactory.java")]
	public partial class RequestFactory : global::java.lang.Object
	{
		
		
		public const string CLSID = "$Id: RequestFactory.java,v 1.2 2008-05-16 14:29:21 jdoe Exp $";
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 156, 102 })]
		public RequestFactory()
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort)18)]
		public virtual global::common.util.rif.Request createRequest(global::common.util.rif.Method method, object[] args)
		{
			// A null method throws NullReferenceException at getId, and null args make the Request
			// constructor throw IllegalArgumentException.
			return  new global::common.util.rif.Request(method.getId(), args);
		}
	}
}
