/*
 * Holds the fields of a login as two parallel arrays, integer keys and their string values, so
 * that storeObject and restoreObject can write and read the whole request as two arrays. The full
 * constructor validates its inputs and fills seven slots; the shorter constructors chain to it
 * with defaults for the login type, permissions, application name and platform. Getters look a
 * value up by key and parse the numeric ones. toString prints everything except the application
 * name and platform, and it masks the password. The nested MultipleLoginType is a code-and-name
 * enumeration whose find methods resolve the class through the outer type's findClass.
 */
using System;
using System.Runtime.Serialization;
using com.velvator.enum11;
using common.util.storable;

namespace solbenia.api
{
	/// <summary>
	/// Represents a login request.
	/// </summary>
	public class LoginRequest:java.lang.Object, Storable
	{
		/// <summary>
		/// Parallel to values: keys[i] names the field held in values[i]. Both stay null after the
		/// no-argument constructor until restoreObject fills them, so getters need that call first.
		/// </summary>
		private int[] keys;
		
		/// <summary>
		/// Every field is stored as text, including the numbers, which getIntValue parses back; an
		/// absent application name or platform is kept as an empty string.
		/// </summary>
		private System.String[] values;
		
		/// <summary>
		/// Current cvs version of the class.
		/// </summary>
		public const System.String CLSID = "$Id: LoginRequest.java 138 2006-10-04 09:53:01Z jdoe $";
		
		/// <summary>
		/// Version of package
		/// </summary>
		public const int TYPE_VERSION = 1;
		
		/// <summary>
		/// Login key id.
		/// </summary>
		private const int LOGIN_ID = 0;
		
		/// <summary>
		/// Password key id.
		/// </summary>
		private const int PASSWORD_ID = 1;
		
		/// <summary>
		/// Api version key id.
		/// </summary>
		private const int VERSION_ID = 2;
		
		/// <summary>
		/// Persmissions key id.
		/// </summary>
		private const int PERMISSIONS_ID = 3;
		
		/// <summary>
		/// Multi login type key id.
		/// </summary>
		private const int LOGIN_TYPE_ID = 4;
		
		/// <summary>
		/// An application name, detected during check process.
		/// </summary>
		private const int APP_NAME_ID = 5;
		
		/// <summary>
		/// An application platform, detected during check process.
		/// </summary>
		private const int PLATFORM_ID = 6;
		
		/// <summary>
		/// Create login using specified login, password, permissions and login type.
		/// App name will be set to default - (detected)
		/// Platform will be set to default - (detected)
		/// </summary>
		/// <param name="login">user login
		/// </param>
		/// <param name="password">user password
		/// </param>
		/// <param name="permissions">user permissions
		/// </param>
		/// <param name="loginType">user login type
		/// </param>
		/// <exception cref="IllegalArgumentException">if login, password or type is null
		/// </exception>
		/// <seealso cref="TradingPermission#getFlag()">
		/// </seealso>
		/// <seealso cref="MultipleLoginType">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]
										 	{
										 		45, 109
										 	})]
		public LoginRequest(System.String login, System.String password, int permissions, MultipleLoginType loginType) : this(login, password, permissions, loginType, null, null)
		{
		}
		
		/// <summary> Create login using specified login, password, permissions and default login type.
		/// App name will be set to default = (detected)
		/// Platform will be set to default = (detected)
		/// </summary>
		/// <param name="login">user login
		/// </param>
		/// <param name="password">user password
		/// </param>
		/// <param name="permissions">user permissions
		/// </param>
		/// <exception cref="IllegalArgumentException">if login or password is null
		/// </exception>
		/// <seealso cref="TradingPermission#getFlag()">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]
										 	{
										 		33, 110
										 	})]
		public LoginRequest(System.String login, System.String password, int permissions) : this(login, password, permissions, MultipleLoginType.SINGLE_WAIT_DB_LOGOUT)
		{
		}
		
		/// <summary>
		/// Create login using specified login, password, permissions and login type.
		/// </summary>
		/// <param name="login">user login
		/// </param>
		/// <param name="password">user password
		/// </param>
		/// <param name="permissions">user permissions
		/// </param>
		/// <param name="loginType">user login type
		/// </param>
		/// <param name="appName">app name for permission checker
		/// </param>
		/// <param name="platform">platform name for permission checker
		/// </param>
		/// <exception cref="IllegalArgumentException">if login, password or type is null
		/// </exception>
		/// <seealso cref="TradingPermission#getFlag()">
		/// </seealso>
		/// <seealso cref="MultipleLoginType">
		/// </seealso>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]
										 	{
										 		58, 104, 107, 107, 140, 
										 		127, 9, 223, 67
										 	})]
		public LoginRequest(System.String login, System.String password, int permissions, MultipleLoginType loginType, System.String appName, System.String platform)
		{
			// All three checks run before anything is stored; appName and platform are not checked
			// because a null for either is replaced below.
			com.talviren.util.Validate.notNull(login, "login is null");
			com.talviren.util.Validate.notNull(password, "password is null");
			com.talviren.util.Validate.notNull(loginType, "login type is null");
			// Keys equal their positions, from 0 for login through 6 for platform, matching the
			// private key constants and the literal keys the getters pass to getValue; reordering
			// either array breaks every getter.
			keys = new int[] { 0, 1, 2, 3, 4, 5, 6 };
			// Example: new LoginRequest("u", "p", 5) chains with SINGLE_WAIT_DB_LOGOUT and null
			// names, giving the values u, p, 77, 5, 3, empty and empty. The api version slot is
			// always 77 for requests built here, and the login type is saved by its numeric code.
			values = new System.String[] { login, password, java.lang.String.valueOf(77), java.lang.String.valueOf(permissions), java.lang.String.valueOf(loginType.code()), appName != null ? appName : "", platform != null ? platform : "" };
		}
		
		/// <summary>
		/// Return value with specified key.
		/// If key not found - return null.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[]
										 	{
										 		71, 111, 110, 9, 230, 
										 		69
										 	})]
		private System.String getValue(int key)
		{
			// Linear scan of keys in which the first matching position wins, so a restored request
			// with a duplicated key yields the earlier value and a key that is absent returns
			// null. With the constructor's layout, the scan for key k stops at index k.
			int index = 0;

			while (true)
			{
				if (index >= keys.Length)
				{
					break;
				}

				if (keys[index] != key)
				{
					index += 1;
				}
				else
				{
					return values[index];
				}
			}
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(130)]
		private int getIntValue(int key)
		{
			// Parses the stored text on every call; both a missing key, which gives null, and a
			// non-numeric restored value make parseInt throw NumberFormatException.
			return java.lang.Integer.parseInt(getValue(key));
		}

		/// <summary>
		/// Returns user login
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(137)]
		public virtual System.String getLogin()
		{
			// Key 0 holds the constructor's login argument, which was checked to be non-null.
			return getValue(0);
		}
		
		/// <summary>
		/// Returns api version
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(151)]
		public virtual int getVersion()
		{
			// Parsed from the stored text, so a request built by these constructors returns 77.
			return getIntValue(2);
		}
		
		/// <summary>
		/// Returns user permissions
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(158)]
		public virtual int getPermissions()
		{
			// Returns the permissions integer exactly as the constructor received it, for example
			// the FX flag when the two-argument constructor was used.
			return getIntValue(3);
		}
		
		/// <summary>
		/// Returns user multi login type
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(165)]
		public virtual MultipleLoginType getLoginType()
		{
			// The stored code is mapped back to its constant; for example, "3" returns
			// SINGLE_WAIT_DB_LOGOUT.
			return MultipleLoginType.find(getIntValue(4));
		}
		
		/// <summary>
		/// Create default login
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(62)]
		public LoginRequest() : base()
		{
		}
		
		/// <summary>
		/// Create login using specified login, password and full permissions
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]
										 	{
										 		21, 114
										 	})]
		public LoginRequest(System.String login, System.String password) : this(login, password, TradingPermission.FX.getFlag())
		{
		}
		
		/// <summary>
		/// Returns user password
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(144)]
		public virtual System.String getPassword()
		{
			// Returns the password in clear text; only toString masks it.
			return getValue(1);
		}
		
		/// <summary>
		/// Returns an application name
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(172)]
		public virtual System.String getAppName()
		{
			// Empty rather than null when the constructor was given no application name.
			return getValue(5);
		}

		/// <summary>
		/// Returns a platform name
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(179)]
		public virtual System.String getPlatform()
		{
			// As with getAppName, an omitted platform reads back as an empty string.
			return getValue(6);
		}
		
		/// <summary>
		/// Returns package version
		/// </summary>
		public virtual int getTypeVersion()
		{
			// The constant 1 for every instance, independent of the stored arrays.
			return TYPE_VERSION;
		}
		
		/// <summary>
		/// Save object state to StorableOutputStream
		/// </summary>
		/// <param name="out">stream to store the object
		/// </param>
		/// <exception cref="IOException">if I/O errors occur.
		/// </exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws("java.io.IOException")]
		[IKVM.Attributes.LineNumberTable(new byte[]
										 	{
										 		160, 77, 108, 108
										 	})]
		public virtual void  storeObject(StorableOutputStream @out)
		{
			// Writes keys before values; restoreObject reads them back in the same order, so the
			// two methods must change together.
			@out.writeObject(keys);
			@out.writeObject(values);
		}
		
		/// <summary>
		/// Restore object state from StorableIntputStream
		/// </summary>
		/// <param name="in">stream from wich container should be loaded
		/// </param>
		/// <exception cref="IOException">if I/O errors occur.
		/// </exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws("java.io.IOException")]
		[IKVM.Attributes.LineNumberTable(new byte[]
										 	{
										 		160, 82, 118, 118
										 	})]
		public virtual void  restoreObject(StorableInputStream @in)
		{
			// The casts assume the stream holds an int array followed by a string array, as
			// storeObject writes them; the previous arrays are replaced wholesale, not merged.
			keys = (int[]) @in.readObject();
			values = (System.String[]) @in.readObject();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(206)]
		public override System.String toString()
		{
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();

			System.String str = getLogin();

			// The application name and platform are left out, and the password always prints as
			// five asterisks. Version, permissions and login type are parsed again here, so this
			// throws if a restored request lacks those keys.
			return stringBuffer.append("LoginRequest{login=").append(str).append(", password=*****").append(", version=").append(getVersion()).append(", permissions=").append(getPermissions()).append(", loginType=").append((object) getLoginType()).append('}').toString();
		}

		/// <summary>
		/// Resolves a class by name using this type's caller ID and turns a missing class into
		/// NoClassDefFoundError; MultipleLoginType.find calls it with the nested type's name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(36)]
		internal static java.lang.Class findClass(System.String className)
		{
			try
			{
				return java.lang.Class.forName(className, getCallerID());
			}
			catch (java.lang.ClassNotFoundException e)
			{
				throw new java.lang.NoClassDefFoundError(e.getMessage());
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID getCallerID()
		{
			// Created on the first call and kept for all later lookups.
			if (callerID == null)
			{
				callerID = new solbenia.api.LoginRequest.LoginRequestCallerID();
			}
			return callerID;
		}

		private sealed class LoginRequestCallerID : ikvm.@internal.CallerID
		{
			internal LoginRequestCallerID()
			{
			}

		}

		/// <summary>
		/// Cached class object for MultipleLoginType, filled on the first find call and reused
		/// afterwards by both find overloads.
		/// </summary>
		internal static java.lang.Class multipleLoginTypeClass;

		/// <summary>
		/// Shared by findClass for lookups of both this type and MultipleLoginType.
		/// </summary>
		private static ikvm.@internal.CallerID callerID;
		
		/// <summary>
		/// Login types for advanced multilogin
		/// </summary>
		[Serializable]
		[IKVM.Attributes.SourceFile("LoginRequest.java")]
		[IKVM.Attributes.InnerClass(null, IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static)]
		public class MultipleLoginType:com.velvator.enum11.Enumerable
		{
			/// <summary>
			/// Looks a constant up by its numeric code through Enumerable.findByCode on the cached
			/// class; getLoginType calls this with the stored code.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTable(40)]
			public static MultipleLoginType find(int code)
			{
				java.lang.Class enumClass;
				if (LoginRequest.multipleLoginTypeClass == null)
				{
					enumClass = LoginRequest.findClass("solbenia.api.LoginRequest$MultipleLoginType");
					LoginRequest.multipleLoginTypeClass = enumClass;
				}
				else
				{
					enumClass = LoginRequest.multipleLoginTypeClass;
				}
				return (MultipleLoginType) com.velvator.enum11.Enumerable.findByCode(enumClass, code);
			}
			
			/// <summary>
			/// Same lookup by name; for example, "SWDB" finds SINGLE_WAIT_DB_LOGOUT.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTable(36)]
			public static MultipleLoginType find(System.String name)
			{
				java.lang.Class enumClass;
				if (LoginRequest.multipleLoginTypeClass == null)
				{
					enumClass = LoginRequest.findClass("solbenia.api.LoginRequest$MultipleLoginType");
					LoginRequest.multipleLoginTypeClass = enumClass;
				}
				else
				{
					enumClass = LoginRequest.multipleLoginTypeClass;
				}
				return (MultipleLoginType) com.velvator.enum11.Enumerable.findByName(enumClass, name);
			}
			
			/// <summary>
			/// Login fail for any case.
			/// </summary>
			[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
			public static MultipleLoginType SINGLE_FORCE_LOGOUT;
			
			/// <summary>
			/// Wait till database logout request is performed, logout request automatically generated on disconnect.
			/// </summary>
			[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
			public static MultipleLoginType SINGLE_WAIT_DB_LOGOUT;
			
			/// <summary>
			/// Wait till database logout process is performed, it could take a while.
			/// </summary>
			[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
			public static MultipleLoginType SINGLE_WAIT_LOGOUT;
			
			/// <summary>
			/// Multiple login is allowed.
			/// </summary>
			[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
			public static MultipleLoginType MULTIPLE;
			[IKVM.Attributes.LineNumberTable(new byte[]
											 	{
											 		159, 136, 133, 112, 112, 
											 		112
											 	})]
			static MultipleLoginType()
			{
				// Codes 1 to 4 are what the LoginRequest constructor stores in the login type slot
				// and what getLoginType maps back, while the short names are what find(String)
				// matches; for example, SINGLE_WAIT_LOGOUT has code 2 and name SW.
				SINGLE_FORCE_LOGOUT = new MultipleLoginType(1, "SF");
				SINGLE_WAIT_LOGOUT = new MultipleLoginType(2, "SW");
				SINGLE_WAIT_DB_LOGOUT = new MultipleLoginType(3, "SWDB");
				MULTIPLE = new MultipleLoginType(4, "M");
			}
			/// <summary>
			/// Private, so the four static fields are the only instances this code creates directly
			/// from a code and a name.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.LineNumberTable(new byte[]
											 	{
											 		159, 174, 104
											 	})]
			private MultipleLoginType(System.Int32 code, System.String name) : base(code, name)
			{
			}

			/// <summary>
			/// Used by .NET serialization, since the type is marked Serializable; it passes the
			/// stored state on to the base class.
			/// </summary>
			[IKVM.Attributes.HideFromJava]
			protected MultipleLoginType(SerializationInfo info, StreamingContext context) : base(info, context)
			{
			}
		}
	}
}
