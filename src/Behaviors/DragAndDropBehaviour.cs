/*
 * Attached property that holds an ICommand to run when data is dropped on the element. Setting the
 * property hooks the element's Drop event. On each drop, the handler reads the command back from
 * the element and executes it with the dropped IDataObject if CanExecute agrees. WPF raises Drop
 * only on elements that have AllowDrop set.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Common.MVVM.Behaviors
{
  public static class DragAndDropBehaviour
  {
    public static readonly DependencyProperty DragAndDropBehaviourProperty = DependencyProperty.RegisterAttached(
      "DandBehaviour", typeof(ICommand), typeof(DragAndDropBehaviour), new FrameworkPropertyMetadata( null
                                                                                     , FrameworkPropertyMetadataOptions.None
                                                                                     , OnDandBehaviourChanged));

    public static ICommand GetDandBehaviour( DependencyObject d) => (ICommand) d.GetValue( DragAndDropBehaviourProperty);
    public static void SetDandBehaviour(DependencyObject d, ICommand value) => d.SetValue(DragAndDropBehaviourProperty, value);

    private static void OnDandBehaviourChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if ( d is UIElement element)
      {
        // Removing the handler before adding it keeps a single handler even when the property is
        // set several times.
        element.Drop -= OnDrop;
        element.Drop += OnDrop;
      }
      else
        throw new ApplicationException( "Non UIElement");
    }

    private static void OnDrop( object sender, DragEventArgs e)
    {
      var command = GetDandBehaviour( (DependencyObject) sender);
      if ( command != null && command.CanExecute( e.Data))
      {
        command.Execute( e.Data);
      }
    }
  }
}
