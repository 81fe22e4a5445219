using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Common.MVVM.Behaviors
{
  public class ClearFocusOnClickBehavior : Behavior<FrameworkElement>
  {
    protected override void OnAttached()
    {
      AssociatedObject.MouseDown += AssociatedObject_MouseDown;
      base.OnAttached();
    }

    private static void AssociatedObject_MouseDown(object sender, MouseButtonEventArgs e)
    {
      // Focus moves on to the next element in tab order, so whatever was focused loses focus when
      // the surface is clicked.
      // Nothing happens when no element has keyboard focus or the focused element is not a
      // UIElement.
      if (Keyboard.FocusedElement is UIElement keyboardFocus)
        keyboardFocus.MoveFocus( new TraversalRequest( FocusNavigationDirection.Next));
    }

    protected override void OnDetaching()
    {
      AssociatedObject.MouseDown -= AssociatedObject_MouseDown;
    }
  }
}
