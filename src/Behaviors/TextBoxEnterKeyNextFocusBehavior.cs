/*
 * Makes Enter in a TextBox act like Tab. A KeyDown handler moves keyboard focus to the next
 * element in tab order for Key.Return and ignores every other key.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Common.MVVM.Behaviors
{
  public class TextBoxEnterKeyNextFocusBehavior : Behavior<TextBox>
  {
    protected override void OnAttached()
    {
      // With no associated TextBox there is nothing to subscribe to, so attaching stops before the
      // base call.
      if ( AssociatedObject == null)
      {
        return;
      }

      base.OnAttached();
      AssociatedObject.KeyDown += AssociatedObject_KeyDown;
    }

    protected override void OnDetaching()
    {
      if (AssociatedObject != null)
      {
        AssociatedObject.KeyDown -= AssociatedObject_KeyDown;
        base.OnDetaching();
      }
    }

    private void AssociatedObject_KeyDown(object sender, KeyEventArgs e)
    {
      if ( !( sender is TextBox tb))
      {
        return;
      }

      if ( e.Key != Key.Return)
      {
        return;
      }

      // MoveFocus takes a TraversalRequest as its argument.         
      // собираем запрос: “передай фокус следующему элементу”
      tb.MoveFocus( new TraversalRequest(FocusNavigationDirection.Next));
    }
  }
}
