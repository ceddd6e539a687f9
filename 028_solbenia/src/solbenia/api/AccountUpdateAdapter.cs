/*
 * Implements every AccountUpdateListener callback by writing one debug line through a log4j
 * Category, so it can be registered as it is to trace account traffic, or subclassed to handle
 * only some events. The static constructor resolves this type's class object through findClass,
 * which uses the lazily created caller ID, and names the shared logger after that class. Every
 * callback then reads that logger. Each message is the callback name followed by its argument's
 * text in parentheses, and it is built on every call whether debug output is enabled or not.
 */
using System;

namespace solbenia.api
{
	public class AccountUpdateAdapter : java.lang.Object, AccountUpdateListener
	{
		/// <summary>
		/// Shared by all instances and set once by the static constructor, before any callback can
		/// run.
		/// </summary>
		private static org.apache.log4j.Category log;
		
		/// <summary>
		/// Cached class object for this type; when it is already non-null, the static constructor
		/// reuses it instead of resolving the name again.
		/// </summary>
		internal static java.lang.Class adapterClass;

		private static ikvm.@internal.CallerID callerID;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(18)]
		public AccountUpdateAdapter() : base()
		{
		}
		
		/// <summary>
		/// Resolves a class by name relative to this type's caller ID and turns a missing class
		/// into NoClassDefFoundError, so the static constructor fails with an error rather than
		/// with ClassNotFoundException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(19)]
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
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 167, 127, 20 })]
		public virtual  void  onAccountPropertiesUpdate(Account account)
		{
			org.apache.log4j.Category category = log;
			// StringBuffer.append turns a null argument into the text null, so a null account is
			// logged rather than causing a failure.
			category.debug(new java.lang.StringBuffer().append("onAccountPropertiesUpdate(").append(account).append(")").toString());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 174, 127, 20 })]
		public virtual  void  onProfileUpdate(solbenia.api.profile.Profile profile)
		{
			org.apache.log4j.Category category = log;
			category.debug(new java.lang.StringBuffer().append("onProfileUpdate(").append(profile).append(")").toString());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 181, 127, 20 })]
		public virtual  void  onCashBalanceUpdate(CashBalance balance)
		{
			org.apache.log4j.Category category = log;
			category.debug(new java.lang.StringBuffer().append("onCashBalanceUpdate(").append(balance).append(")").toString());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 188, 127, 20 })]
		public virtual  void  onPositionUpdate(Position position)
		{
			org.apache.log4j.Category category = log;
			category.debug(new java.lang.StringBuffer().append("onPositionUpdate(").append(position).append(")").toString());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 3, 127, 36 })]
		public virtual  void  onPositionClose(int accountId, int instrumentId)
		{
			org.apache.log4j.Category category = log;
			// Example: accountId 12 and instrumentId 4 produce onPositionClose(accountId=12,
			// instrumentId=4).
			category.debug(new java.lang.StringBuffer().append("onPositionClose(accountId=").append(accountId).append(", instrumentId=").append(instrumentId).append(")").toString());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 10, 127, 20 })]
		public virtual  void  onTicketUpdate(Ticket ticket)
		{
			org.apache.log4j.Category category = log;
			category.debug(new java.lang.StringBuffer().append("onTicketUpdate(").append(ticket).append(")").toString());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[] { 17, 127, 20 })]
		public virtual  void  onTicketClose(Ticket ticket)
		{
			org.apache.log4j.Category category = log;
			category.debug(new java.lang.StringBuffer().append("onTicketClose(").append(ticket).append(")").toString());
		}
		
		[IKVM.Attributes.LineNumberTable(19)]
		static AccountUpdateAdapter()
		{
			java.lang.Class loggerClass;
			// On first use the class is resolved by its full name and cached in adapterClass;
			// later reads take the cached value.
			if (adapterClass == null)
			{
				loggerClass = findClass("solbenia.api.AccountUpdateAdapter");
				adapterClass = loggerClass;
			}
			else
			{
				loggerClass = adapterClass;
			}
			log = org.apache.log4j.Category.getInstance(loggerClass);
		}

		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID getCallerID()
		{
			// Created on the first request and reused afterwards, so findClass always passes the
			// same caller ID.
			if (callerID == null)
			{
				callerID = new solbenia.api.AccountUpdateAdapter.AdapterCallerID();
			}
			return callerID;
		}

		private sealed class AdapterCallerID : ikvm.@internal.CallerID
		{
			internal AdapterCallerID()
			{
			}

		}
	}
}
