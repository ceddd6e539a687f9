/*
 * An attachable behavior that selects all of a TextBox's text on a triple click.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace AnnotationControls.Behaviors
{
    class TripleClickSelectAll : Behavior<TextBox>
    {
        protected override void OnAttached()
            => this.AssociatedObject.PreviewMouseLeftButtonDown += AssociatedObjectPreviewMouseLeftButtonDown;


        protected override void OnDetaching()
            => this.AssociatedObject.PreviewMouseLeftButtonDown -= this.AssociatedObjectPreviewMouseLeftButtonDown;


        private void AssociatedObjectPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) 
        { 
            // ClickCount rises with each rapid successive click, so only the third click selects
            // all. A fourth click does not trigger it again.
            if (e.ClickCount == 3) 
                this.AssociatedObject?.SelectAll(); 
        }
    }
}
