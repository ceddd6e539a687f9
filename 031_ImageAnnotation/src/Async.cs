/*
 * Builds F# async computations from C#: ret wraps a plain value, and map runs an async then
 * applies a function to its result. Both hand a Unit-taking closure to DefaultAsyncBuilder.Delay,
 * so the inner computation is only built when the async is started. For ret, DelayedValue builds a
 * MakeAsync around SucceedWith, which reports the stored value through OnSuccess. For map,
 * MapAsync builds a BindContinuation that binds Operation to a MapBinder; the binder applies fn to
 * the operation's result and wraps it in a ValueContinuation that completes at once.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

public static class Async
{
  public static FSharpAsync<a> ret<a>(a v)
  {
    return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<a>(new DelayedValue<a>(v));
  }

  public static FSharpAsync<b> map<a, b>(FSharpFunc<a, b> fn, FSharpAsync<a> op)
  {
    return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<b>(new MapAsync<b, a>(fn, op));
  }

  /// <summary>
  /// Completes the activation with the captured value, without waiting on anything.
  /// </summary>
  internal sealed class SucceedWith<a> : FSharpFunc<AsyncActivation<a>, AsyncReturn>
  {
    public a Result;

    internal SucceedWith(a v)
    {
      this.Result = v;
    }

    public override AsyncReturn Invoke(AsyncActivation<a> ctxt)
    {
      return ctxt.OnSuccess(Result);
    }
  }

  /// <summary>
  /// Delayed body for ret; each start of the async builds a new SucceedWith over the same captured
  /// value.
  /// </summary>
  internal sealed class DelayedValue<a> : FSharpFunc<Unit, FSharpAsync<a>>
  {
    public a Result;

    internal DelayedValue(a v)
    {
      this.Result = v;
    }

    public override FSharpAsync<a> Invoke(Unit unitVar)
    {
      return AsyncPrimitives.MakeAsync<a>(new SucceedWith<a>(Result));
    }
  }

  internal sealed class ValueContinuation<b> : FSharpFunc<AsyncActivation<b>, AsyncReturn>
  {
    public b value;

    internal ValueContinuation(b value)
    {
      this.value = value;
    }

    public override AsyncReturn Invoke(AsyncActivation<b> ctxt)
    {
      return ctxt.OnSuccess(value);
    }
  }

  /// <summary>
  /// Continuation for map: receives the result of the source async once it succeeds.
  /// </summary>
  internal sealed class MapBinder<a, b> : FSharpFunc<a, FSharpAsync<b>>
  {
    public FSharpFunc<a, b> fn;

    internal MapBinder(FSharpFunc<a, b> fn)
    {
      this.fn = fn;
    }

    public override FSharpAsync<b> Invoke(a value)
    {
      // fn runs once for each successful run of the source async, e.g. map (x -> x * 2) over an
      // async yielding 21 completes with 42.
      b result = fn.Invoke(value);
      return AsyncPrimitives.MakeAsync<b>(new ValueContinuation<b>(result));
    }
  }

  internal sealed class BindContinuation<b, a> : FSharpFunc<AsyncActivation<b>, AsyncReturn>
  {
    public FSharpAsync<a> Operation;
    public FSharpFunc<a, FSharpAsync<b>> binder;

    internal BindContinuation(FSharpAsync<a> op, FSharpFunc<a, FSharpAsync<b>> binder)
    {
      this.Operation = op;
      this.binder = binder;
    }

    /// <summary>
    /// Running the mapped async first runs Operation under the same activation, then passes its
    /// result to binder.
    /// </summary>
    public override AsyncReturn Invoke(AsyncActivation<b> ctxt)
    {
      return AsyncPrimitives.Bind<b, a>(ctxt, Operation, binder);
    }
  }

  internal sealed class MapAsync<b, a> : FSharpFunc<Unit, FSharpAsync<b>>
  {
    public FSharpFunc<a, b> fn;
    public FSharpAsync<a> Operation;

    internal MapAsync(FSharpFunc<a, b> fn, FSharpAsync<a> op)
    {
      this.fn = fn;
      this.Operation = op;
    }

    /// <summary>
    /// A new MapBinder is made per start, so runs of the mapped async share only fn and Operation.
    /// </summary>
    public override FSharpAsync<b> Invoke(Unit unitVar)
    {
      FSharpFunc<a, FSharpAsync<b>> binder = new MapBinder<a, b>(fn);
      return AsyncPrimitives.MakeAsync<b>(new BindContinuation<b, a>(Operation, binder));
    }
  }
}
