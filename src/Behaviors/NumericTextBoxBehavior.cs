/*
 * Limits a TextBox to digits, caps the number at an int stored in its Tag, and refills an empty
 * box with DefaultValue when it loses focus. All checks run in TextChanged, after the text has
 * already changed.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Common.MVVM.Behaviors
{
  public class NumericTextBoxBehavior : Behavior<TextBox>
  {
    public static readonly DependencyProperty DefaultValueProperty =
        DependencyProperty.RegisterAttached( "DefaultValue", typeof( int?), typeof( NumericTextBoxBehavior),
            new PropertyMetadata( 0));

    private readonly Regex _regex = new Regex( @"^[0-9]*$");

    private Brush _defaultForeground;
    private Brush _invalidForeground;

    public int? DefaultValue
    {
      get => (int?) GetValue( DefaultValueProperty);
      set => SetValue( DefaultValueProperty, value);
    }

    protected override void OnAttached()
    {
      base.OnAttached();
      AssociatedObject.TextChanged += OnTextChanged;
      AssociatedObject.LostKeyboardFocus += OnLostKeyboardFocus;
      _defaultForeground = AssociatedObject.Foreground;
      _invalidForeground = Brushes.Red;
    }

    
    private void OnLostKeyboardFocus( object sender, RoutedEventArgs routedEventArgs)
    {
      if (DefaultValue != null && string.IsNullOrEmpty( AssociatedObject.Text))
      {
        AssociatedObject.Text = DefaultValue.ToString();
      }
    }
    
    

    private void OnTextChanged( object sender, TextChangedEventArgs e)
    {
      if (int.TryParse( AssociatedObject.Text, out var newValue))
      {
        if (AssociatedObject.Tag is int maxValue)
        {
          // The cap itself counts as too high. With Tag 100, typing 100 or 250 turns the text red
          // and sets it to "100", while 99 restores the original brush.
          if (maxValue <= newValue)
          {
            AssociatedObject.Foreground = _invalidForeground;
            AssociatedObject.Text = maxValue.ToString();
          }
          else
          {
            AssociatedObject.Foreground = _defaultForeground;
          }
        }
      }

      // The pattern also matches an empty string, so clearing the box is accepted here.
      if (_regex.IsMatch( AssociatedObject.Text))
      {
        return;
      }
 
      var change = e.Changes.FirstOrDefault();
      if (change != null)
      {
        // Undoes the first reported insertion. For example, typing "a" after "12" gives "12a" with
        // offset 2 and added length 1, so Remove leaves "12".
        AssociatedObject.Text = AssociatedObject.Text.Remove( change.Offset, change.AddedLength);
      }
    }
  }
}
