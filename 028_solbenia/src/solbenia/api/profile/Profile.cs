/*
 * Profile holds a named, versioned set of property values for an account, keyed by PropertyKey.
 * Its nested Type enumeration ties each profile kind to a code and to the Profile subclass that
 * reads it. getTypedProfile uses that subclass and reflection to wrap a plain Profile around the
 * same data. Subclasses read values through the typed getters, which fall back from a specific key
 * to the key whose second part is -1 and then parse the stored string. storeObject and
 * restoreObject write and read the fields in one fixed order, with the type carried as its code,
 * and Class objects are loaded lazily and cached in static fields.
 */
using com.talviren.util;
using common.util.storable;
using ikvm.@internal;
using java.io;
using java.lang;
using java.lang.reflect;
using Class = java.lang.Class;
using Enumerable = com.velvator.enum11.Enumerable;
using Hashtable = java.util.Hashtable;
using Set = com.velvator.enum11.Set;

namespace solbenia.api.profile
{
	public class Profile : Object, Storable
	{
		/// <summary>
		/// Enumeration of profile kinds. Each constant carries a code and a name for lookup, the
		/// version it was introduced in, and the Profile subclass that getTypedProfile
		/// instantiates.
		/// </summary>
		[System.Serializable]
		public class Type : Enumerable
		{
			public static Type CONTRACT_SIZE_PROFILE;
			public static Type EQUITY_PERCENT_FEE_PROFILE;
			public static Type FINANCING_ADJUSTMENT_PROFILE;
			public static Type GSTOP_PREMIUM_PROFILE;

			public static Type INTEREST_ADJUSTMENT_PROFILE;
			public static Type MINIMUM_DEAL_SIZE_PROFILE;
			public static Type MINIMUM_FEE_PROFILE;

			public static Type MRP_PROFILE;

			public static Type PER_CONTRACT_FEE_PROFILE;
			public static Type MAXIMUM_DEAL_SIZE_PROFILE;
			protected internal int introducedInVersion;
			protected internal Class profileClass;

			public static Set VALUES;

			static Type()
			{
				// Each constant gets its code, name, introduced-in version and subclass. The
				// constructor checks that subclass against Profile, so a class that does not
				// extend Profile fails here, during static initialisation.
				// MAXIMUM_DEAL_SIZE_PROFILE is the only constant whose version is not 1.
				MRP_PROFILE = new Type(5001, "MRP_PROFILE", 1, cachedClass(ref mrpProfileClassRef, "solbenia.api.profile.MRPProfile"));
				EQUITY_PERCENT_FEE_PROFILE = new Type(9000, "EQUITY_PERCENT_FEE_PROFILE", 1, cachedClass(ref equityPercentFeeProfileClassRef, "solbenia.api.profile.EquityPercentFeeProfile"));
				PER_CONTRACT_FEE_PROFILE = new Type(9001, "PER_CONTRACT_FEE_PROFILE", 1, cachedClass(ref perContractFeeProfileClassRef, "solbenia.api.profile.PerContractFeeProfile"));
				MINIMUM_FEE_PROFILE = new Type(5031, "MINIMUM_FEE_PROFILE", 1, cachedClass(ref minimumFeeProfileClassRef, "solbenia.api.profile.MinimumFeeProfile"));
				MINIMUM_DEAL_SIZE_PROFILE = new Type(5034, "MINIMUM_DEAL_SIZE_PROFILE", 1, cachedClass(ref minimumDealSizeProfileClassRef, "solbenia.api.profile.MinimumDealSizeProfile"));
				INTEREST_ADJUSTMENT_PROFILE = new Type(5032, "INTEREST_ADJUSTMENT_PROFILE", 1, cachedClass(ref interestAdjustmentProfileClassRef, "solbenia.api.profile.InterestAdjustmentProfile"));
				FINANCING_ADJUSTMENT_PROFILE = new Type(5033, "FINANCING_ADJUSTMENT_PROFILE", 1, cachedClass(ref financingAdjustmentProfileClassRef, "solbenia.api.profile.FinancingAdjustmentProfile"));
				CONTRACT_SIZE_PROFILE = new Type(5035, "CONTRACT_SIZE_PROFILE", 1, cachedClass(ref contractSizeProfileClassRef, "solbenia.api.profile.ContractSizeProfile"));
				GSTOP_PREMIUM_PROFILE = new Type(5036, "GSTOP_PREMIUM_PROFILE", 1, cachedClass(ref gStopPremiumProfileClassRef, "solbenia.api.profile.GStopPremiumProfile"));
				MAXIMUM_DEAL_SIZE_PROFILE = new Type(5053, "MAXIMUM_DEAL_SIZE_PROFILE", 71, cachedClass(ref maximumDealSizeProfileClassRef, "solbenia.api.profile.MaximumDealSizeProfile"));
				// VALUES is assigned only after every constant above has been created.
				VALUES = Enumerable.values(cachedClass(ref profileTypeClassRef, "solbenia.api.profile.Profile$Type"));
			}

			public virtual Class getProfileClass()
			{
				return profileClass;
			}

			/// <summary>
			/// Lookup by numeric code; restoreObject uses it to turn the stored code back into a
			/// Type.
			/// </summary>
			public static Type find(int code)
			{
				return (Type) Enumerable.findByCode(cachedClass(ref profileTypeClassRef, "solbenia.api.profile.Profile$Type"), code);
			}

			protected internal Type(int code, string name, int introducedInVersion, Class profileClass) :
				base(code, name)
			{
				this.introducedInVersion = introducedInVersion;
				this.profileClass = profileClass;
				// The message names both classes, so a failed check shows which subclass was
				// rejected.
				Validate.isTrue(cachedClass(ref profileClassRef, "solbenia.api.profile.Profile").isAssignableFrom(profileClass),
				                new StringBuffer().append(cachedClass(ref profileClassRef, "solbenia.api.profile.Profile")).append(" isn't assignable from ").append(profileClass).toString());
			}

			public virtual int getIntroducedInVersion()
			{
				return introducedInVersion;
			}

			public static Type find(string name)
			{
				return (Type) Enumerable.findByName(cachedClass(ref profileTypeClassRef, "solbenia.api.profile.Profile$Type"), name);
			}

		}

		public const int TYPE_VERSION = 1;

		public const int NULL_INSTRUMENT_ID = -1;
		/// <summary>
		/// Property values keyed by PropertyKey. The typed getters expect each value to be a string
		/// they can parse.
		/// </summary>
		protected internal Hashtable values;

		protected internal int accountId;

		protected internal int profileId;

		protected internal string name;

		protected internal int parentProfileId;

		protected internal Type type;

		protected internal int bopGroupId;

		protected internal long version;
		
		/// <summary>
		/// Maps an Order.Type to the id of the property holding that order type's fee. It is filled
		/// once by the static constructor.
		/// </summary>
		private static Hashtable feePropertyByOrderType;

		/// <summary>
		/// Finds the public constructor of the type's subclass that takes a single Profile and
		/// calls it with this instance. Every subclass needs such a constructor. Any failure,
		/// including a missing constructor, is rethrown wrapped in NestingRuntimeException.
		/// </summary>
		public virtual Profile getTypedProfile()
		{
			try
			{
				Class typedClass = type.getProfileClass();
				Class[] parameterTypes = new Class[] { cachedClass(ref profileClassRef, "solbenia.api.profile.Profile") };
				Constructor constructor = typedClass.getConstructor(parameterTypes, getCallerId());
				return (Profile) constructor.newInstance(new object[] {this}, getCallerId());
			}
			catch (Exception ex)
			{
				throw new NestingRuntimeException(ex);
			}
		}

		/// <summary>
		/// Copies the fields by assignment, so the new profile shares the same values Hashtable as
		/// the source; a change made through one is seen by the other.
		/// </summary>
		public Profile(Profile profile) : this(
			profile.accountId, profile.profileId, profile.name, profile.parentProfileId, profile.type, profile.values,
			profile.bopGroupId, profile.version)
		{
		}

		public Profile(int accountId, int profileId, string name, int parentProfileId, Type type,
		               Hashtable values, int bopGroupId, long version)
		{
			this.values = new Hashtable();
			this.accountId = accountId;
			this.profileId = profileId;
			this.name = name;
			this.parentProfileId = parentProfileId;
			this.type = type;
			this.values = values;
			this.bopGroupId = bopGroupId;
			this.version = version;
		}

		internal static Class loadClass(string className)
		{
			try
			{
				return Class.forName(className, getCallerId());
			}
			catch (ClassNotFoundException ex)
			{
				throw new NoClassDefFoundError(ex.getMessage());
			}
		}

		/// <summary>
		/// Loads the class on first use and stores it back through the ref field, so later calls
		/// return the cached Class.
		/// </summary>
		internal static Class cachedClass(ref Class cache, string className)
		{
			if (cache == null)
			{
				cache = loadClass(className);
			}
			return cache;
		}

		private static CallerID callerId;

		/// <summary>
		/// Creates a single ProfileCallerId on first use; it is passed to the Class.forName and
		/// reflection calls.
		/// </summary>
		private static CallerID getCallerId()
		{
			if (callerId == null)
			{
				callerId = new ProfileCallerId();
			}
			return callerId;
		}

		/// <summary>
		/// Example: a stored value "15" for the key, or for its -1 fallback, gives 15. A
		/// non-numeric string makes parseInt throw.
		/// </summary>
		protected internal virtual int getInt(PropertyKey key)
		{
			return Integer.parseInt(getString(key));
		}

		/// <summary>
		/// The cast fails if the stored value is not a string.
		/// </summary>
		protected internal virtual string getString(PropertyKey key)
		{
			return (string) getObject(key);
		}

		protected internal virtual double getDouble(PropertyKey key)
		{
			return Double.valueOf(getString(key)).doubleValue();
		}

		/// <summary>
		/// Tries the exact key first. If it is absent, tries the same property id with -1 as the
		/// second part. If both are missing, Validate.notNull is given the property id for its
		/// message.
		/// </summary>
		protected internal virtual object getObject(PropertyKey key)
		{
			object value = values.get(key);
			if (value == null)
			{
				value = values.get(new PropertyKey(key.getPropertyId(), -1));
				Validate.notNull(value,
								 "Default value doesn't exist [propertyId= " + key.getPropertyId() + "]");
			}
			return value;
		}

		public Profile()
		{
			values = new Hashtable();
		}

		public virtual int getAccountId()
		{
			return accountId;
		}

		public virtual int getProfileId()
		{
			return profileId;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual int getParentProfileId()
		{
			return parentProfileId;
		}

		public virtual Type getType()
		{
			return type;
		}

		public virtual int getBopGroupId()
		{
			return bopGroupId;
		}

		public virtual long getVersion()
		{
			return version;
		}

		/// <summary>
		/// Example: LIMIT gives 12, and MARKET and CLOSE both give 5. An order type not in the
		/// table raises IllegalArgumentException.
		/// </summary>
		protected internal static int feePropertyIdByOrderType(Order.Type type)
		{
			Integer propertyId = (Integer) feePropertyByOrderType.get(type);
			if (propertyId == null)
			{
				throw new IllegalArgumentException("Unsupported order type for this profile");
			}
			return propertyId.intValue();
		}

		/// <summary>
		/// The int-id overloads build the -1 key directly, so they read only that entry; the
		/// fallback in getObject then repeats the same lookup.
		/// </summary>
		protected internal virtual int getInt(int propertyId)
		{
			return getInt(new PropertyKey(propertyId, -1));
		}

		protected internal virtual long getLong(int propertyId)
		{
			return getLong(new PropertyKey(propertyId, -1));
		}

		protected internal virtual long getLong(PropertyKey key)
		{
			return Long.parseLong(getString(key));
		}

		protected internal virtual double getDouble(int propertyId)
		{
			return getDouble(new PropertyKey(propertyId, -1));
		}

		protected internal virtual string getString(int propertyId)
		{
			return getString(new PropertyKey(propertyId, -1));
		}

		/// <summary>
		/// Reports only the number of values, not their contents.
		/// </summary>
		public override string toString()
		{
			return new StringBuffer().append("Profile{profileId=").append(profileId).append(", name='").append(name).append('\'')
				.append(", parentProfileId=").append(parentProfileId).append(", type=").append((object) type)
				.append(", bopGroupId=").append(bopGroupId).append(", version=").append(version)
				.append(", values=").append(values.size()).append(" entries}").toString();
		}

		/// <summary>
		/// Equality needs the exact same runtime class and the same profileId. A typed subclass and
		/// a plain Profile with equal ids are therefore not equal.
		/// </summary>
		public override bool equals(object o)
		{
			if (this == o)
			{
				return true;
			}
			if (o == null || GetType() != o.GetType())
			{
				return false;
			}
			var profile = (Profile) o;
			if (profileId != profile.profileId)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Uses profileId alone, matching the one field equals compares.
		/// </summary>
		public override int hashCode()
		{
			return profileId;
		}

		/// <summary>
		/// Returns the same value as TYPE_VERSION.
		/// </summary>
		public virtual int getTypeVersion()
		{
			return 1;
		}

		/// <exception cref="IOException"></exception>
		public virtual void storeObject(StorableOutputStream @out)
		{
			// The write order here must match the read order in restoreObject; reordering either
			// one misreads every field that follows.
			@out.writeInt(profileId);
			@out.writeInt(accountId);
			@out.writeObject(name);
			@out.writeInt(parentProfileId);
			@out.writeInt(type.code());
			@out.writeInt(bopGroupId);
			@out.writeLong(version);
			@out.writeObject(values);
		}

		/// <exception cref="IOException"></exception>
		public virtual void restoreObject(StorableInputStream @in)
		{
			// The type is rebuilt from its stored code via Type.find.
			profileId = @in.readInt();
			accountId = @in.readInt();
			name = (string) @in.readObject();
			parentProfileId = @in.readInt();
			type = Type.find(@in.readInt());
			bopGroupId = @in.readInt();
			version = @in.readLong();
			values = (Hashtable) @in.readObject();
		}

		// The static-initialisation trigger the profile subclasses call.
		public static void fx()
		{
		}

		static Profile()
		{
			feePropertyByOrderType = new Hashtable();
			// MARKET and CLOSE map to the same property id.
			feePropertyByOrderType.put(Order.Type.MARKET, new Integer(5));
			feePropertyByOrderType.put(Order.Type.CLOSE, new Integer(5));
			feePropertyByOrderType.put(Order.Type.DIRECT_DEAL, new Integer(14));
			feePropertyByOrderType.put(Order.Type.STOP, new Integer(11));
			feePropertyByOrderType.put(Order.Type.LIMIT, new Integer(12));
			feePropertyByOrderType.put(Order.Type.ITX, new Integer(10));
			feePropertyByOrderType.put(Order.Type.RFQ, new Integer(13));
		}

		/// <summary>
		/// These Class caches start null and are filled by cachedClass on first use.
		/// </summary>
		internal static Class profileClassRef;

		internal static Class mrpProfileClassRef;

		internal static Class equityPercentFeeProfileClassRef;

		internal static Class perContractFeeProfileClassRef;

		internal static Class minimumFeeProfileClassRef;

		internal static Class minimumDealSizeProfileClassRef;

		internal static Class interestAdjustmentProfileClassRef;

		internal static Class financingAdjustmentProfileClassRef;

		internal static Class contractSizeProfileClassRef;

		internal static Class gStopPremiumProfileClassRef;

		internal static Class maximumDealSizeProfileClassRef;

		internal static Class profileTypeClassRef;

		/// <summary>
		/// Empty CallerID subclass; getCallerId keeps its single instance.
		/// </summary>
		private sealed class ProfileCallerId : CallerID
		{
			internal ProfileCallerId()
			{
			}
		}
	}
}
