using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Common.MVVM
{
  public class ObservableItem : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;
    protected void RaisePropertyChanged( string name)
    {
      // The handler is read once by ?. so a handler removed between the check and the call is
      // never invoked as null.
      PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( name));
    }
    /// <summary>
    /// Метод Raise нотифи (вызова invoke)
    /// UI (name) присвоить
    /// </summary>
    /// <param name="propertyExpression">обобщ типизированых данных и тд, метод типизированый</param>
    protected virtual void RaisePropertyChanged<T>( Expression<Func<T>> propertyExpression)
    {
      // Only a plain member access such as () => Name is accepted; a body with a call or a
      // conversion is not a MemberExpression and throws.
      MemberExpression memberExpression = propertyExpression.Body as MemberExpression;
       if (memberExpression == null)
       {
         throw new ArgumentException("propertyExpression should represent access to a member");
       }
      RaisePropertyChanged( memberExpression.Member.Name);
    }
  }
}
