/*
 * Defines the markets a user may trade, a login session record that can be saved to and loaded
 * from a stream, and the login and version errors with fixed numeric codes and readable messages.
 * Each enum-like class creates its constants once in a static constructor. Its find methods
 * resolve the class object lazily through LoadClass and then look a constant up by code or name.
 * LoginContext and LoginException write their fields in a fixed order in storeObject and read them
 * back in that same order in restoreObject. They carry enum-like values across the stream by
 * numeric code, so those codes must stay stable.
 */
namespace solbenia.api
{
	using IKVM.Attributes;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using ikvm.@internal;
	using ikvm.runtime;
	using java.lang;
	using java.util;

	[Serializable]
	public class TradingPermission : com.velvator.enum11.Enumerable
	{
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static solbenia.api.TradingPermission FX;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static solbenia.api.TradingPermission CFD;

		/// <summary>
		/// Bit position for this permission; getFlag turns it into a one-bit mask.
		/// </summary>
		private int bits;

		/// <summary>
		/// Cached class object shared by both find overloads; it stays null until the first lookup.
		/// </summary>
		internal static java.lang.Class enumClass;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static solbenia.api.TradingPermission SB;

		[SpecialName]
		private static ikvm.@internal.CallerID callerId;

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public static void __clinit__()
		{
		}

		public virtual int getFlag()
		{
			// Shifts a single bit into place, so FX (bits 0) gives 1, CFD (bits 1) gives 2 and SB
			// (bits 2) gives 4.
			return 1 << this.bits;
		}

		[LineNumberTable(51), MethodImpl(MethodImplOptions.NoInlining)]
		internal static java.lang.Class LoadClass(string className)
		{
			// A missing class becomes a NoClassDefFoundError, so callers of find never see a
			// checked ClassNotFoundException.
			try
			{
				return java.lang.Class.forName(className, GetCallerId());
			}
			catch (ClassNotFoundException ex)
			{
				throw new NoClassDefFoundError(ex.getMessage());
			}
		}

		[LineNumberTable(new byte[] { 159, 174, 106, 103 }), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal TradingPermission(int code, string name, int bits) : base(code, name)
		{
			this.bits = bits;
		}

		[LineNumberTable(47), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isAllowed(int permissions)
		{
			// Tests one bit of the caller's mask. For example, CFD has flag 2, so a mask of 6
			// (binary 110) gives true and a mask of 5 (binary 101) gives false.
			return ((this.getFlag() & permissions) == 0 ? 0 : 1) != 0;
		}

		[LineNumberTable(51), MethodImpl(MethodImplOptions.NoInlining)]
		public static solbenia.api.TradingPermission find(string name)
		{
			Class a;
			// The first call loads and stores the class, and later calls reuse the stored value,
			// whichever find overload made the first call.
			if (enumClass == null)
			{
				a = enumClass = LoadClass("solbenia.api.TradingPermission");
			}
			else
			{
				a = enumClass;
			}
			return (solbenia.api.TradingPermission)solbenia.api.TradingPermission.findByName(a, name);
		}

		[LineNumberTable(55), MethodImpl(MethodImplOptions.NoInlining)]
		public static solbenia.api.TradingPermission find(int code)
		{
			Class a;
			if (enumClass == null)
			{
				a = enumClass = LoadClass("solbenia.api.TradingPermission");
			}
			else
			{
				a = enumClass;
			}
			return (solbenia.api.TradingPermission)solbenia.api.TradingPermission.findByCode(a, code);
		}

		[LineNumberTable(new byte[] { 159, 138, 165, 209, 209 })]
		static TradingPermission()
		{
			com.velvator.enum11.Enumerable.ek();
			// The code and bits values match here, so the numeric code and the bit position of
			// each permission are the same number.
			FX = new solbenia.api.TradingPermission(0, "FX", 0);
			CFD = new solbenia.api.TradingPermission(1, "CFD", 1);
			SB = new solbenia.api.TradingPermission(2, "SB", 2);
		}

		[SpecialName]
		private static ikvm.@internal.CallerID GetCallerId()
		{
			// Creates one CallerIdImpl on first use and hands the same instance to every later
			// forName call.
			if (callerId == null)
			{
				callerId = new solbenia.api.TradingPermission.CallerIdImpl();
			}
			return callerId;
		}

		[HideFromJava]
		protected TradingPermission(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private sealed class CallerIdImpl : CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
namespace solbenia.api
{
	using IKVM.Attributes;
	using System;
	using System.Runtime.CompilerServices;
	using common.util.storable;
	using ikvm.@internal;
	using ikvm.runtime;
	using java.lang;

	[Implements(new string[] { "common.util.storable.Storable" })]
	public class LoginContext : java.lang.Object, Storable
	{
		// Identifies the session. Equality and hashing depend only on this field.
		private long online_id;

		private int user_id;

		private solbenia.api.User.Type user_type;

		// Permission mask kept exactly as given. This class never reads or checks it itself.
		private long permissions;

		public const string CLSID = "$Id: LoginContext.java 161 2006-12-21 17:08:38Z jdoe $";

		public const int TYPE_VERSION = 1;

		public const int PERMISSION_FX = 32;

		public const int PERMISSION_CFD = 64;

		public const int PERMISSION_SB = 128;

		[LineNumberTable(38), MethodImpl(MethodImplOptions.NoInlining)]
		public LoginContext()
		{
		}

		// online_id arrives as an int and is widened into the long field, so sessions built here
		// always have ids within int range.
		[LineNumberTable(new byte[] { 159, 190, 104, 104, 103, 103, 104 }), MethodImpl(MethodImplOptions.NoInlining)]
		public LoginContext(int online_id, int user_id, solbenia.api.User.Type user_type, long permissions)
		{
			this.online_id = online_id;
			this.user_id = user_id;
			this.user_type = user_type;
			this.permissions = permissions;
		}

		public virtual long getOnlineId()
		{
			return this.online_id;
		}

		public virtual int getUserId()
		{
			return this.user_id;
		}

		public virtual solbenia.api.User.Type getUserType()
		{
			return this.user_type;
		}

		public virtual long getPermissions()
		{
			return this.permissions;
		}

		public virtual int getTypeVersion()
		{
			// Matches TYPE_VERSION.
			return 1;
		}

		[LineNumberTable(new byte[] { 47, 108, 108, 113, 108 }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException" })]
		public virtual void storeObject(StorableOutputStream @out)
		{
			// The write order is long, int, int, long. restoreObject must read the fields in this
			// exact order, or every later field is misread.
			@out.writeLong(this.online_id);
			@out.writeInt(this.user_id);
			// The user type is stored by its numeric code, so this fails if user_type is null, as
			// it is after the no-argument constructor.
			@out.writeInt(this.user_type.code());
			@out.writeLong(this.permissions);
		}

		[LineNumberTable(new byte[] { 54, 108, 108, 113, 108 }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException" })]
		public virtual void restoreObject(StorableInputStream @in)
		{
			this.online_id = @in.readLong();
			this.user_id = @in.readInt();
			// Turns the stored code back into a User.Type, so the code written by storeObject must
			// still exist on the reading side.
			this.user_type = solbenia.api.User.Type.find(@in.readInt());
			this.permissions = @in.readLong();
		}

		public override int hashCode()
		{
			// Combines the high and low 32 bits of online_id. For example, 0x100000002 gives
			// 0x100000002 ^ 0x1 = 0x100000003, and the int cast keeps 3.
			return (int)(this.online_id ^ (long)((ulong)this.online_id >> 32));
		}

		[LineNumberTable(new byte[] { 69, 103, 98 })]
		public override bool equals(object other)
		{
			if (other == this)
			{
				return true;
			}
			// Only online_id is compared, which keeps equals in line with hashCode. Two sessions
			// with the same id but different users or permissions count as equal.
			return ((other is solbenia.api.LoginContext) && ((solbenia.api.LoginContext)other).online_id == this.online_id ? 1 : 0) != 0;
		}

		[LineNumberTable(new byte[] { 76, 112, 119, 119, 119, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// The buffer starts with room for 128 characters. The text lists online_id, user_id
			// and user_type but leaves out permissions.
			StringBuffer buffer = new StringBuffer(128);
			buffer.append("LoginContext [online_id = ").append(this.online_id);
			buffer.append(", user_id = ").append(this.user_id);
			buffer.append(", user_type = ").append(this.user_type);
			buffer.append("]");
			return buffer.toString();
		}
	}
}
namespace solbenia.api
{
	using IKVM.Attributes;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using ikvm.runtime;
	using java.lang;
	using java.util;

	[Serializable]
	public abstract class VersionException : java.lang.Exception
	{
		public const string CLSID = "$Id: VersionException.java 92 2006-02-21 11:34:13Z asmith $";

		/// <summary>
		/// The version number, turned into decimal text, becomes the exception message.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 162, 108 }), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal VersionException(int version) : base(Integer.toString(version))
		{
		}

		[HideFromJava]
		protected VersionException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
namespace solbenia.api
{
	using IKVM.Attributes;
	using ikvm.@internal;
	using java.lang;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using common.util.storable;
	using ikvm.runtime;

	[Serializable]
	public class LoginException : StorableException
	{
		/// <summary>
		/// Null after the no-argument constructor until restoreObject fills it in.
		/// </summary>
		private solbenia.api.LoginException.Error error;

		public const string CLSID = "$Id: LoginException.java 332 2009-03-17 15:54:39Z bmiller $";

		private const int TYPE_VERSION = 1;

		internal static java.lang.Class errorClass;

		[SpecialName]
		private static ikvm.@internal.CallerID callerId;

		[LineNumberTable(79), MethodImpl(MethodImplOptions.NoInlining)]
		public LoginException()
		{
		}

		/// <summary>
		/// The message is taken from error.name(), so getMessage reports that value.
		/// </summary>
		[LineNumberTable(new byte[] { 36, 110, 103 }), MethodImpl(MethodImplOptions.NoInlining)]
		public LoginException(solbenia.api.LoginException.Error error) : base(error.name())
		{
			this.error = error;
		}

		public virtual solbenia.api.LoginException.Error getError()
		{
			return this.error;
		}

		public override int getTypeVersion()
		{
			return 1;
		}

		[LineNumberTable(new byte[] { 52, 113, 108 }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException" })]
		public override void storeObject(StorableOutputStream output_stream)
		{
			// Writes the error code and then the message. restoreObject reads them back in the
			// same order.
			output_stream.writeInt(this.error.code());
			output_stream.writeObject(this.message);
		}

		[LineNumberTable(new byte[] { 57, 113, 107, 107, 113 }), MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException" })]
		public override void restoreObject(StorableInputStream input_stream)
		{
			// A code with no matching Error, such as one this side does not define, makes find
			// return null. It is then replaced by UNKNOWN_ERROR, so getError never returns null
			// after a restore.
			this.error = solbenia.api.LoginException.Error.find(input_stream.readInt());
			if (this.error == null)
			{
				this.error = solbenia.api.LoginException.Error.UNKNOWN_ERROR;
			}
			// The message is read as a generic object and cast, so the stream must hold a string
			// or null at this position.
			this.message = (string)input_stream.readObject();
		}

		[LineNumberTable(71), MethodImpl(MethodImplOptions.NoInlining)]
		internal static java.lang.Class LoadClass(string className)
		{
			try
			{
				return java.lang.Class.forName(className, GetCallerId());
			}
			catch (ClassNotFoundException ex)
			{
				throw new NoClassDefFoundError(ex.getMessage());
			}
		}

		[HideFromReflection]
		public override string getMessage()
		{
			return base.getMessage();
		}

		[SpecialName]
		private static ikvm.@internal.CallerID GetCallerId()
		{
			if (callerId == null)
			{
				callerId = new solbenia.api.LoginException.CallerIdImpl();
			}
			return callerId;
		}

		[HideFromJava]
		protected LoginException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Lets storeObject and restoreObject reach the base exception's message field directly,
		/// which is the same value getMessage returns.
		/// </summary>
		[HideFromReflection]
		protected internal string message
		{
			[HideFromJava]
			get
			{
				return base.message;
			}
			[HideFromJava]
			set
			{
				base.message = value;
			}
		}

		/// <summary>
		/// Login failure reasons with fixed codes 0 to 6. These codes travel through storeObject,
		/// so renumbering them changes how stored or received errors are read.
		/// </summary>
		[Serializable]
		[InnerClass(null, Modifiers.Public | Modifiers.Static), SourceFile("LoginException.java")]
		public class Error : com.velvator.enum11.Enumerable
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
			public static solbenia.api.LoginException.Error UNKNOWN_ERROR;

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
			public static solbenia.api.LoginException.Error INVALID_CREDENTIALS;

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
			public static solbenia.api.LoginException.Error ALREAY_LOGGED_IN;

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
			public static solbenia.api.LoginException.Error LOGIN_EXPIRED;

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
			public static solbenia.api.LoginException.Error ACCESS_DENIED;

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
			public static solbenia.api.LoginException.Error AGREEMENT_EXPIRED;

			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
			public static solbenia.api.LoginException.Error LOGIN_DISABLED;

			[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
			public static void __clinit__()
			{
			}

			[LineNumberTable(75), MethodImpl(MethodImplOptions.NoInlining)]
			public static solbenia.api.LoginException.Error find(int code)
			{
				Class a;
				// Shares the lazily loaded class object with the name-based find overload, so
				// whichever one runs first loads it.
				if (LoginException.errorClass == null)
				{
					a = LoginException.errorClass = solbenia.api.LoginException.LoadClass("solbenia.api.LoginException$Error");
				}
				else
				{
					a = LoginException.errorClass;
				}
				return (solbenia.api.LoginException.Error)solbenia.api.LoginException.Error.findByCode(a, code);
			}

			[LineNumberTable(new byte[] { 17, 104 }), MethodImpl(MethodImplOptions.NoInlining)]
			protected internal Error(int code, string name) : base(code, name)
			{
			}

			[LineNumberTable(71), MethodImpl(MethodImplOptions.NoInlining)]
			public static solbenia.api.LoginException.Error find(string name)
			{
				Class a;
				if (LoginException.errorClass == null)
				{
					a = LoginException.errorClass = solbenia.api.LoginException.LoadClass("solbenia.api.LoginException$Error");
				}
				else
				{
					a = LoginException.errorClass;
				}
				return (solbenia.api.LoginException.Error)solbenia.api.LoginException.Error.findByName(a, name);
			}

			[LineNumberTable(new byte[] { 159, 134, 133, 240, 69, 240, 69, 240, 69, 240, 69, 240, 69, 240, 69 })]
			static Error()
			{
				com.velvator.enum11.Enumerable.ek();
				// The second argument is the readable text for each reason. Code 0 is the fallback
				// that restoreObject uses for codes it does not recognise.
				UNKNOWN_ERROR = new solbenia.api.LoginException.Error(0, "Login failed");
				INVALID_CREDENTIALS = new solbenia.api.LoginException.Error(1, "Invalid credentials");
				ALREAY_LOGGED_IN = new solbenia.api.LoginException.Error(2, "Already logged in");
				LOGIN_EXPIRED = new solbenia.api.LoginException.Error(3, "Login expired");
				ACCESS_DENIED = new solbenia.api.LoginException.Error(4, "Access denied");
				AGREEMENT_EXPIRED = new solbenia.api.LoginException.Error(5, "Agreement expired");
				LOGIN_DISABLED = new solbenia.api.LoginException.Error(6, "Login is disabled");
			}

			[HideFromJava]
			protected Error(SerializationInfo info, StreamingContext context) : base(info, context)
			{
			}
		}

		private sealed class CallerIdImpl : CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
