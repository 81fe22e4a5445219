/*
 * Closes the window this behavior is attached to when the bindable CloseTrigger property becomes
 * true, so a view model can close its view by setting a bound flag. The registered change callback
 * passes from the static context to the instance, which checks the new value and calls
 * Window.Close.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace Common.MVVM.Behaviors
{
  /// <summary>
  /// Closes a window programmatically.
  /// </summary>
  /// <example>
  /// <code>
  /// &lt;Window ...&gt;
  ///   &lt;i:Interaction.Behaviors&gt;
  ///     &lt;CloseWindowBehavior CloseTrigger="True" /&gt;
  ///   &lt;/i:Interaction.Behaviors&gt;
  /// &lt;/Window&gt;
  /// </code>
  /// </example>
  public class CloseWindowBehavior : Behavior<Window>
  {
    public bool CloseTrigger
    {
      get { return (bool) GetValue( CloseTriggerProperty); }
      set { SetValue( CloseTriggerProperty, value); }
    }

    public static readonly DependencyProperty CloseTriggerProperty = DependencyProperty.Register(
        "CloseTrigger",
        typeof(bool),
        typeof(CloseWindowBehavior),
        new PropertyMetadata( false, OnCloseTriggerChanged));

    /// <summary>
    /// WPF calls this only when the value actually changes, so setting true twice in a row closes
    /// the window once.
    /// </summary>
    private static void OnCloseTriggerChanged( DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if ( d is CloseWindowBehavior behavior)
        behavior.OnCloseTriggerChanged();
    }

    private void OnCloseTriggerChanged()
    {
      if (CloseTrigger)
        AssociatedObject.Close();
    }
  }
}
