/*
 * Keeps a selector from staying without a selection. On attach and after each selection change, if
 * there are items and SelectedValue is null, the first item is selected. For example, clearing the
 * selection of a filled list selects item 0 again.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace Common.MVVM.Behaviors
{
  public class SelectorFirstItemBehavior : Behavior<Selector>
  {
    protected override void OnAttached()
    {
      base.OnAttached();
      AssociatedObject.SelectionChanged += OnSelectionChanged;
      CheckSelection( AssociatedObject);
    }

    private void CheckSelection(Selector selector)
    {
      if ( selector is null || selector.Items is null || selector.Items.Count <= 0)
      {
        return;
      }
      if (selector.SelectedValue is null)
      {
        selector.SelectedItem = selector.Items.GetItemAt( 0);
      }
    }

    private void OnSelectionChanged( object sender, SelectionChangedEventArgs e)
    {
      CheckSelection( sender as Selector);
    }
  }
}
