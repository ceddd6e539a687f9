/*
 * Dispatches one remote request. The numeric method id is mapped through RemoteMethods to a method
 * description, and the public method with that name and those parameter types is looked up on the
 * target's runtime class and invoked with the request's arguments. Exceptions thrown by the target
 * become ErrorResponse replies, while lookup or reflection failures are thrown as
 * InvocationFailure. The InvocationEventsProvider is notified before the call and, from a finally
 * block, after it.
 */
using System;
using System.Runtime.CompilerServices;
using com.talviren.util;
using common.util.storable;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.lang.reflect;
using org.apache.log4j;

namespace common.util.rif
{
	public class Invoker : java.lang.Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private RemoteMethods methods;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private InvocationEventsProvider provider;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Category log;

		internal static Class invokerClass;

		public const string CLSID = "$Id: Invoker.java,v 1.1 2008-05-15 09:34:39 jdoe Exp $";

		[SpecialName]
		private static CallerID callerId;

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public static void tq()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			44, 135, 135, 159, 27, 115, 110, 159, 34, 127,
			32, 98
		}), Throws(new string[]
		{
			"common.util.rif.InvocationFailure"
		})]
		private java.lang.reflect.Method getTargetMethod(InvocationTarget target, Request request, Method method)
		{
			// Every failure here, including the count mismatch below, is rewrapped as
			// InvocationFailure, the only checked type invoke declares.
			try
			{
				string name = method.getName();
				Class[] @params = method.getParams();
				log.debug(new StringBuffer().append(name).append("(); ").append(@params.Length).append(" params").toString());
				java.lang.reflect.Method methodFound = java.lang.Object.instancehelper_getClass(target).getMethod(name, @params, Invoker.getCallerId());
				// The lookup matches only declared parameter types, so the argument count is
				// checked separately: a method taking 2 params with 3 supplied args is rejected
				// before anything runs.
				if (@params.Length != request.getArgs().Length)
				{
					string msg = new StringBuffer().append("methos takes ").append(@params.Length).append(" params and we supply ").append(request.getArgs().Length).toString();
					throw new IllegalArgumentException(msg);
				}
				return methodFound;
			}
			catch (java.lang.Exception e)
			{
				java.lang.Exception t = e;
				throw new InvocationFailure(t);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			66, 127, 26
		})]
		private ErrorResponse invocationError(Request request, Storable error)
		{
			// The Storable error is logged as an exception and sent back unchanged.
			log.error(new StringBuffer().append("Error while invoking {").append(request).append("}: ").toString(), (System.Exception)error);
			return new ErrorResponse(error);
		}

		[LineNumberTable(new byte[]
		{
			61, 127, 21
		}), MethodImpl(MethodImplOptions.NoInlining)]
		private ErrorResponse invocationError(Request request, System.Exception throwable)
		{
			log.error(new StringBuffer().append("Error while invoking {").append(request).append("}: ").toString(), throwable);
			// Non-Storable exceptions are wrapped in StorableRuntimeException, because
			// ErrorResponse is built from a Storable.
			return new ErrorResponse(new StorableRuntimeException(throwable));
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(29)]
		internal static Class classForName(string className)
		{
			try
			{
				Class result = Class.forName(className, Invoker.getCallerId());
				return result;
			}
			catch (global::java.lang.ClassNotFoundException ex)
			{
				ClassNotFoundException exception = ex;
				string msg = exception.getMessage();
				// Turns the checked ClassNotFoundException into an unchecked error with the same
				// message.
				throw new NoClassDefFoundError(msg);
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 181, 104, 107, 139, 103, 103
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public Invoker(RemoteMethods methods, InvocationEventsProvider provider)
		{
			Validate.notNull(methods, "methods");
			Validate.notNull(provider, "provider");
			this.methods = methods;
			this.provider = provider;
		}

		[LineNumberTable(new byte[]
		{
			6, 103, 109, 102, 159, 16, 138, 110, 98,
			131, 148, 255, 50, 79, 112, 233, 49, 98, 105,
			108, 148, 113, 106, 255, 3, 71, 118, 233, 58,
			98, 113, 100, 159, 1, 191, 28
		}), Throws(new string[]
		{
			"common.util.rif.InvocationFailure"
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Response invoke(InvocationTarget target, Request request)
		{
			int methodId = request.getMethodId();
			Method method = methods.methodByCode(methodId);
			if (method == null)
			{
				// An unknown id yields a reply, not an exception, and no listener is notified.
				return new SystemErrorResponse(new StringBuffer().append("No such method [id=").append(methodId).append("]").toString());
			}
			// If this lookup throws, no listener is notified, because distribution starts only on
			// the next line.
			java.lang.reflect.Method targetMethod = getTargetMethod(target, request, method);
			provider.distributeBeforeInvocation(target, request, method);
			// Both start null, so when reflection itself fails the after-listeners see a null
			// response together with the exception.
			Response response = null;
			System.Exception throwable = null;
			try
			{
				object res = targetMethod.invoke(target, request.getArgs(), Invoker.getCallerId());
				response = new Response(0, res);
			}
			catch (InvocationTargetException exception)
			{
				System.Exception targetException = exception.getTargetException();
				// Storable exceptions leave throwable null, so after-listeners see only the error
				// response. Other exceptions are also passed to them as throwable.
				if (!(targetException is Storable))
				{
					log.error("Unknown exception", targetException);
					response = invocationError(request, targetException);
					throwable = targetException;
				}
				else
				{
					response = invocationError(request, (Storable)targetException);
				}
			}
			catch (System.Exception exception)
			{
				// Any other failure escapes as InvocationFailure, after finally has notified the
				// after-listeners.
				log.error("Runtime exception", exception);
				throwable = exception;
				throw new InvocationFailure(exception);
			}
			finally
			{
				provider.distributeAfterInvocation(target, request, method, response, throwable);
			}
			return response;
		}

		[LineNumberTable(29)]
		static Invoker()
		{
			Class @class;
			// The class is resolved once and cached in invokerClass before the log4j category is
			// created for it.
			if ((Invoker.invokerClass == null))
			{
				Invoker.invokerClass = (@class = Invoker.classForName("common.util.rif.Invoker"));
			}
			else
			{
				@class = Invoker.invokerClass;
			}
			log = Category.getInstance(@class);
		}

		[SpecialName]
		private static CallerID getCallerId()
		{
			// Created on first use and shared by every reflective call.
			if ((Invoker.callerId == null))
			{
				Invoker.callerId = new Invoker.InvokerCallerId();
			}
			return Invoker.callerId;
		}

		private sealed class InvokerCallerId : CallerID
		{
			internal InvokerCallerId()
			{
			}
		}
	}
}
