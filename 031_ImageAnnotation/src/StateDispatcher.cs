/*
 * Serializes changes to an annotation state so that each step, synchronous or asynchronous,
 * receives the state left by the step queued before it. The dispatcher holds either an idle state
 * or the task of the latest queued step. Starting a step swaps in a new pending task, waits for
 * the previous task, runs the step's function, and then completes its own task with the result. If
 * the finishing step is still the latest one, the dispatcher returns to idle with the new state;
 * otherwise the state flows to the later step through the completed task. A failing step hands its
 * input state onward and rethrows, and Check reads the state only while nothing is pending.
 */
namespace ImageAnnotation
{
    using System;
    using Microsoft.FSharp.Control;
    using System.Threading.Tasks;
    using Microsoft.FSharp.Core;

    public static partial class StateDispatcher
    {
        /// <summary>
        /// Font defaults used by the dispatcher's starting state.
        /// </summary>
        internal const double DefaultFontSize = 20.0;
        internal static readonly System.Windows.Media.FontFamily DefaultFontFamily = new System.Windows.Media.FontFamily("Segoe UI");

        /// <summary>
        /// Two-case union: Idle carries the current state, and Pending carries the task of the most
        /// recently queued step, which completes with the state that step produces.
        /// </summary>
        [Serializable]
        internal abstract class OperationState
        {
            internal static OperationState NewIdle(AnnotationState item)
            {
                return new Idle(item);
            }

            internal bool IsIdle
            {
                get
                {
                    return this is Idle;
                }
            }

            internal static OperationState NewPending(Task<AnnotationState> item)
            {
                return new Pending(item);
            }

            internal bool IsPending
            {
                get
                {
                    return this is Pending;
                }
            }

            /// <summary>
            /// Numeric case tag is 1 for Pending and 0 otherwise; with only these two subclasses, 0
            /// means Idle.
            /// </summary>
            internal int Tag
            {
                get
                {
                    int Tag;
                    if (this is Pending)
                    {
                        Tag = 1;
                    }
                    else
                    {
                        Tag = 0;
                    }
                    return Tag;
                }
            }

            [Serializable]
            internal class Idle : OperationState
            {
                internal readonly AnnotationState item;

                internal Idle(AnnotationState item)
                {
                    this.item = item;
                }

                internal AnnotationState Item
                {
                    get
                    {
                        return item;
                    }
                }
            }

            [Serializable]
            internal class Pending : OperationState
            {
                /// <summary>
                /// Completed by the owning step's TaskCompletionSource; the next queued step awaits
                /// this task to get its input state.
                /// </summary>
                internal readonly Task<AnnotationState> item;

                internal Pending(Task<AnnotationState> item)
                {
                    this.item = item;
                }

                internal Task<AnnotationState> Item
                {
                    get
                    {
                        return item;
                    }
                }
            }
        }

        [Serializable]
        public class OperationDispatcher
        {
            /// <summary>
            /// Replaced when a step starts (PendingStarter) and when the latest step ends
            /// (PendingCompletionHandler or RestoreAfterFailure).
            /// </summary>
            internal OperationState current;

            public OperationDispatcher(System.Windows.Controls.Canvas canvas)
            {
                // Starts idle with the canvas, Arrow tool mode, the default font and two empty
                // operation lists, so the first step has a ready state to build on.
                current = OperationState.NewIdle(new AnnotationState(canvas, 1.0, false, null, System.Windows.Media.Colors.Red, System.Windows.Media.Colors.White,
                    DefaultFontFamily, DefaultFontSize, ToolMode.Arrow, null, Microsoft.FSharp.Collections.FSharpList<DrawOperation>.Empty, Microsoft.FSharp.Collections.FSharpList<DrawOperation>.Empty));
            }

            /// Queues a step that changes the state, after the operations queued before it.
            public void Dispatch(FSharpFunc<AnnotationState, AnnotationState> fn)
            {
                // StartImmediate runs on the calling thread up to the first real wait, so the step
                // is registered as pending before Dispatch returns and steps queue in call order.
                FSharpAsync.StartImmediate(AsyncDispatch(new FunctionWrapper(fn)), null);
            }

            public FSharpAsync<Unit> AsyncDispatch(FSharpFunc<AnnotationState, FSharpAsync<AnnotationState>> fn)
            {
                // Nothing is queued until the returned computation is started. The current state
                // is read at that moment, and each start queues a separate step.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new PendingStarter(this, fn));
            }

            /// <summary>
            /// Runs fn on the state only when idle; while any step is pending it returns None
            /// rather than a state that a queued step may still change.
            /// </summary>
            public FSharpOption<T> Check<T>(FSharpFunc<AnnotationState, T> fn)
            {
                OperationState operationState = current;
                if (operationState is OperationState.Idle)
                {
                    OperationState.Idle idle = (OperationState.Idle)operationState;
                    AnnotationState item = idle.item;
                    return FSharpOption<T>.Some(fn.Invoke(item));
                }
                else
                {
                    return FSharpOption<T>.None;
                }
            }
        }

        /// <summary>
        /// Completes a step's task with its new state, which releases the next step awaiting that
        /// task.
        /// </summary>
        [Serializable]
        internal sealed class ResultSetter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public TaskCompletionSource<AnnotationState> currentTaskSource;

            public AnnotationState state;

            internal ResultSetter(TaskCompletionSource<AnnotationState> currentTaskSource, AnnotationState state)
            {
                this.currentTaskSource = currentTaskSource;
                this.state = state;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                currentTaskSource.SetResult(state);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Continuation that ignores its unit argument and hands back a prepared computation.
        /// </summary>
        [Serializable]
        internal sealed class ComputationReturner : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpAsync<Unit> computation2;

            internal ComputationReturner(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1 and then the computation that part2 returns, as one async step.
        /// </summary>
        [Serializable]
        internal sealed class SequencedBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<Unit> computation1;

            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            internal SequencedBinder(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed partial class PendingCompletionHandler : FSharpFunc<AnnotationState, FSharpAsync<Unit>>
        {
            public OperationDispatcher dispatcher;

            public TaskCompletionSource<AnnotationState> currentTaskSource;
            internal PendingCompletionHandler(OperationDispatcher dispatcher, TaskCompletionSource<AnnotationState> currentTaskSource) { this.dispatcher = dispatcher; this.currentTaskSource = currentTaskSource; }

            /// <summary>
            /// Runs after the step's function succeeds, with the state that function produced.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(AnnotationState state)
            {
                OperationState.Pending pending = dispatcher.current as OperationState.Pending;
                // Task comparison holds only if no later step was queued. Example: A then B are
                // queued; when A ends, current is Pending(tB), so A only completes tA, and B later
                // sets Idle with its own result.
                if (pending != null && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Task<AnnotationState>>(pending.item, currentTaskSource.Task))
                {
                    dispatcher.current = OperationState.NewIdle(state);
                }
                // Current is already updated above, so by the time setResult runs and releases the
                // next step, the idle state is in place; the no-op stateUpdate is simply sequenced
                // first.
                FSharpAsync<Unit> stateUpdate = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                FSharpAsync<Unit> setResult = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new ResultSetter(currentTaskSource, state));
                FSharpFunc<Unit, FSharpAsync<Unit>> returner = new ComputationReturner(setResult);
                return AsyncPrimitives.MakeAsync<Unit>(new SequencedBinder(stateUpdate, returner));
            }
        }

        /// <summary>
        /// Awaits computation and passes the resulting state to binder.
        /// </summary>
        [Serializable]
        internal sealed class AwaitBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<AnnotationState> computation;

            public FSharpFunc<AnnotationState, FSharpAsync<Unit>> binder;

            internal AwaitBinder(FSharpAsync<AnnotationState> computation, FSharpFunc<AnnotationState, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, AnnotationState>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class ApplyThenHandler : FSharpFunc<AnnotationState, FSharpAsync<Unit>>
        {
            public OperationDispatcher dispatcher;

            public FSharpFunc<AnnotationState, FSharpAsync<AnnotationState>> fn;

            public TaskCompletionSource<AnnotationState> currentTaskSource;
            internal ApplyThenHandler(OperationDispatcher dispatcher, FSharpFunc<AnnotationState, FSharpAsync<AnnotationState>> fn, TaskCompletionSource<AnnotationState> currentTaskSource) { this.dispatcher = dispatcher; this.fn = fn; this.currentTaskSource = currentTaskSource; }

            /// <summary>
            /// Delay puts the call to fn inside the async, so a throw from fn itself or from its
            /// async result reaches RestoreAfterFailure; a success goes on to
            /// PendingCompletionHandler.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(AnnotationState state)
            {
                FSharpAsync<AnnotationState> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.TryWith<AnnotationState>(
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<AnnotationState>(FSharpFunc<Unit, FSharpAsync<AnnotationState>>.FromConverter(u => fn.Invoke(state))),
                    FSharpFunc<Exception, FSharpAsync<AnnotationState>>.FromConverter(ex => RestoreAfterFailure(state, ex)));
                FSharpFunc<AnnotationState, FSharpAsync<Unit>> handler = new PendingCompletionHandler(dispatcher, currentTaskSource);
                return AsyncPrimitives.MakeAsync<Unit>(new AwaitBinder(computation, handler));
            }

            /// <summary>
            /// On failure the step's input state is kept: if this step is still the latest, the
            /// dispatcher goes idle with that state, and the task completes with it so a later step
            /// continues from the state before the failure.
            /// </summary>
            private FSharpAsync<AnnotationState> RestoreAfterFailure(AnnotationState state, Exception ex)
            {
                OperationState.Pending pending = dispatcher.current as OperationState.Pending;
                if (pending != null && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Task<AnnotationState>>(pending.item, currentTaskSource.Task))
                {
                    dispatcher.current = OperationState.NewIdle(state);
                }
                // TrySetResult does not throw if the task already has a result.
                currentTaskSource.TrySetResult(state);
                // Rethrows ex through a faulted task, so the dispatch still fails after the state
                // has been restored.
                return FSharpAsync.AwaitTask<AnnotationState>(Task.FromException<AnnotationState>(ex));
            }
        }

        /// <summary>
        /// Awaits the previous step's state, then passes it to the step's handler.
        /// </summary>
        [Serializable]
        internal sealed class ComputationBinder : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            public FSharpAsync<AnnotationState> computation;

            public FSharpFunc<AnnotationState, FSharpAsync<Unit>> binder;

            internal ComputationBinder(FSharpAsync<AnnotationState> computation, FSharpFunc<AnnotationState, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, AnnotationState>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class PendingStarter : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public OperationDispatcher dispatcher;

            public FSharpFunc<AnnotationState, FSharpAsync<AnnotationState>> fn;
            internal PendingStarter(OperationDispatcher dispatcher, FSharpFunc<AnnotationState, FSharpAsync<AnnotationState>> fn) { this.dispatcher = dispatcher; this.fn = fn; }

            public override FSharpAsync<Unit> Invoke(Unit unit)
            {
                // The previous task must be read before current is overwritten below. Swapping in
                // the new pending task before any await lets a step started meanwhile chain onto
                // this one instead of the older task.
                OperationState current = dispatcher.current;
                Task<AnnotationState> previousTask;
                OperationState.Pending pending = current as OperationState.Pending;
                if (pending != null)
                {
                    previousTask = pending.item;
                }
                else
                {
                    OperationState.Idle idle = current as OperationState.Idle;
                    // Only two subclasses exist, so a non-pending state is Idle; its state is
                    // wrapped in a finished task so both cases are awaited the same way.
                    previousTask = Task.FromResult<AnnotationState>(idle.item);
                }
                // This task is the step's output, and every later step awaits it.
                TaskCompletionSource<AnnotationState> completion = new TaskCompletionSource<AnnotationState>();
                dispatcher.current = OperationState.NewPending(completion.Task);
                FSharpAsync<AnnotationState> awaitPrevious = FSharpAsync.AwaitTask<AnnotationState>(previousTask);
                FSharpFunc<AnnotationState, FSharpAsync<Unit>> apply = new ApplyThenHandler(dispatcher, fn, completion);
                return AsyncPrimitives.MakeAsync<Unit>(new ComputationBinder(awaitPrevious, apply));
            }
        }

        [Serializable]
        internal sealed partial class FunctionWrapper : FSharpFunc<AnnotationState, FSharpAsync<AnnotationState>>
        {
            public FSharpFunc<AnnotationState, AnnotationState> fn;

            internal FunctionWrapper(FSharpFunc<AnnotationState, AnnotationState> fn)
            {
                this.fn = fn;
            }

            /// <summary>
            /// Lifts a plain state function into an async one. fn runs only when Invoke is called,
            /// once the previous state is available, and its result is returned without further
            /// waits.
            /// </summary>
            public override FSharpAsync<AnnotationState> Invoke(AnnotationState state)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<AnnotationState>(fn.Invoke(state));
            }
        }
    }
}
