/*
 * Makes a ProgressBar glide to each new Value over 0.3 seconds instead of jumping. A ValueChanged
 * handler starts an animation from the old value to the new one and sets a flag, which the
 * Completed handler clears. Changes raised while the flag is set, including those from the
 * animation's own ticks, start no new animation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media.Animation;

namespace Common.MVVM.Behaviors
{
  public class ProgresBarAnimateBehavior : Behavior<ProgressBar>
  {
    private bool _isAnimating = false;

    protected override void OnAttached()
    {
      base.OnAttached();
      AssociatedObject.ValueChanged += OnValueChanged;
    }

    private void OnValueChanged( object sender, RoutedPropertyChangedEventArgs<double> e)
    {
      if ( _isAnimating)
        return;

      _isAnimating = true;                                                // идет ли анимация (потому что может произойти сразу несколько вних, когда успевает закончить предыдущая анимация

      // FillBehavior.Stop drops the animated value once the animation ends, leaving the property
      // at the value that was already set.
      DoubleAnimation doubleAnimation = new DoubleAnimation
      ( 
        e.OldValue, 
        e.NewValue,
        new Duration( TimeSpan.FromSeconds( 0.3)),
        FillBehavior.Stop );
      
      doubleAnimation.Completed += OnAnimationCompleted;                  // окончено но был вызван

      ((ProgressBar) sender) .BeginAnimation( ProgressBar.ValueProperty, doubleAnimation);        // начали анимацию
      e.Handled = true;                                                   // отменили не ожидаемый лишний вызов
    }

    private void OnAnimationCompleted( object sender, EventArgs e)
    {
      _isAnimating = false;
    }


    protected override void OnDetaching()
    {
      base.OnDetaching();
      AssociatedObject.ValueChanged -= OnValueChanged;
    }
  }
}
