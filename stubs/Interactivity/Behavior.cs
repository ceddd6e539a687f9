// Stand-in for System.Windows.Interactivity's Behavior<T> as 001 uses it: Attach hands the object to the behaviour,
// which hooks its events in OnAttached; Detach unhooks them in OnDetaching.
namespace System.Windows.Interactivity
{
    public abstract class Behavior<T> where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        public void Attach(DependencyObject obj) { AssociatedObject = (T)obj; OnAttached(); }

        public void Detach() { OnDetaching(); AssociatedObject = null; }

        protected virtual void OnAttached() { }

        protected virtual void OnDetaching() { }
    }
}
