/*
 * Turns property changes on an element into undoable operations. updateWithUndo builds a handler
 * that takes the old and the new value. When the two differ, the handler applies the new value
 * through setValue and raises an operation-completed event carrying undo and redo actions that
 * reapply the old or the new value. All these pieces share one boolean flag, which is held true
 * whenever any of them calls setValue, so changes caused by applying, undoing or redoing are not
 * recorded a second time. undoableDependencyPropChanged adapts the same handler to
 * dependency-property change events.
 */
namespace ImageAnnotation.Elements
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ElementHelper
    {
        /// <summary>
        /// Builds an action that reapplies one fixed value while the shared flag is set. It serves
        /// both as undo, with the old value, and as redo, with the new one.
        /// </summary>
        internal static FSharpFunc<Unit, Unit> CreateUndoAction<a>(FSharpFunc<a, Unit> setValue, FSharpRef<bool> performingUndo, a value)
        {
            return new UndoSetValueAction<a>(setValue, performingUndo, value);
        }

        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static FSharpFunc<a, FSharpFunc<a, Unit>> updateWithUndo<a>(UIElement source, FSharpFunc<a, Unit> setValue)
        {
            // Each call creates a new flag. That flag is shared by this handler and by every undo
            // and redo action it later creates, and by nothing else.
            FSharpRef<bool> peformingUndo = new FSharpRef<bool>(false);
            return new UndoableValueHandler<a>(source, setValue, peformingUndo);
        }

        /// <summary>
        /// Lets a DependencyProperty change callback feed the undo handler directly.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static FSharpFunc<DependencyPropertyChangedEventArgs, Unit> undoableDependencyPropChanged<a>(UIElement source, FSharpFunc<a, Unit> setValue)
        {
            return new DependencyChangedHandler<a>(updateWithUndo<a>(source, setValue));
        }

        /// <summary>
        /// Runs an undo action only for its side effect and returns the AnnotationState it was
        /// given, unchanged.
        /// </summary>
        [Serializable]
        internal sealed class UndoAction : FSharpFunc<AnnotationState, AnnotationState>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, Unit> undo;

            [DebuggerNonUserCode]
            internal UndoAction(FSharpFunc<Unit, Unit> undo)
            {
                this.undo = undo;
            }

            public override AnnotationState Invoke(AnnotationState arg)
            {
                this.undo.Invoke(null);
                return arg;
            }
        }

        /// <summary>
        /// Runs a redo action in the same way and returns the AnnotationState it was given.
        /// </summary>
        [Serializable]
        internal sealed class RedoAction : FSharpFunc<AnnotationState, AnnotationState>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, Unit> redo;

            [DebuggerNonUserCode]
            internal RedoAction(FSharpFunc<Unit, Unit> redo)
            {
                this.redo = redo;
            }

            public override AnnotationState Invoke(AnnotationState arg)
            {
                this.redo.Invoke(null);
                return arg;
            }
        }

        /// <summary>
        /// Takes the old and new values together in one two-argument call. The source element is
        /// the one that raises the recorded operation.
        /// </summary>
        [Serializable]
        internal sealed class UndoableValueHandler<a> : OptimizedClosures.FSharpFunc<a, a, Unit>
        {
            public UIElement source;
            public FSharpFunc<a, Unit> setValue;
            public FSharpRef<bool> performingUndo;

            [DebuggerNonUserCode]
            internal UndoableValueHandler(UIElement source, FSharpFunc<a, Unit> setValue, FSharpRef<bool> performingUndo)
            {
                this.source = source;
                this.setValue = setValue;
                this.performingUndo = performingUndo;
            }

            public override Unit Invoke(a oldValue, a newValue)
            {
                // Does nothing while the flag is set; this covers change notifications fired by
                // its own setValue and by undo or redo. It also does nothing when the two values
                // are equal under F# structural equality, so no empty operation is ever recorded.
                if (!this.performingUndo.contents && !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<a>(oldValue, newValue))
                {
                    this.performingUndo.contents = true;
                    // Example: old value 2 and new value 5 calls setValue(5). The recorded undo
                    // later calls setValue(2) and the redo calls setValue(5), each with the flag
                    // set.
                    this.setValue.Invoke(newValue);
                    this.performingUndo.contents = false;
                    UIElement e = this.source;
                    FSharpFunc<Unit, Unit> undo = ElementHelper.CreateUndoAction<a>(this.setValue, this.performingUndo, oldValue);
                    FSharpFunc<Unit, Unit> redo = ElementHelper.CreateUndoAction<a>(this.setValue, this.performingUndo, newValue);
                    // The operation is raised only after the new value has been applied and the
                    // flag cleared.
                    DrawEvents.raiseOperationCompleted(e, new DrawOperation(new UndoAction(undo), new RedoAction(redo)));
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Holds one value. Setting the flag around setValue makes the handler ignore the change
        /// notifications this causes, so applying the value does not become a new operation.
        /// </summary>
        [Serializable]
        internal sealed class UndoSetValueAction<a> : FSharpFunc<Unit, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<a, Unit> setValue;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<bool> performingUndo;
            public a value;

            [DebuggerNonUserCode]
            internal UndoSetValueAction(FSharpFunc<a, Unit> setValue, FSharpRef<bool> performingUndo, a value)
            {
                this.setValue = setValue;
                this.performingUndo = performingUndo;
                this.value = value;
            }

            public override Unit Invoke(Unit unitVar1)
            {
                this.performingUndo.contents = true;
                this.setValue.Invoke(this.value);
                this.performingUndo.contents = false;
                return null;
            }
        }

        /// <summary>
        /// Turns a dependency-property change event into a call to the curried old-then-new
        /// handler.
        /// </summary>
        [Serializable]
        internal sealed class DependencyChangedHandler<a> : FSharpFunc<DependencyPropertyChangedEventArgs, Unit>
        {
            public FSharpFunc<a, FSharpFunc<a, Unit>> onChange;

            [DebuggerNonUserCode]
            internal DependencyChangedHandler(FSharpFunc<a, FSharpFunc<a, Unit>> onChange)
            {
                this.onChange = onChange;
            }

            public override Unit Invoke(DependencyPropertyChangedEventArgs args)
            {
                // Unboxes the event's old and new values to a and passes both to the handler in a
                // single call. If either value is not an a, the cast throws.
                return FSharpFunc<a, a>.InvokeFast<Unit>(this.onChange, (a) args.OldValue, (a) args.NewValue);
            }
        }
    }
}
