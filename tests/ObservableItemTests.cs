/*
 * Tests ObservableItem change notifications through a small view model whose setters raise
 * PropertyChanged, one from a lambda and one from a string name. The tests record raised names and
 * check sender, order, the no-subscriber case and rejection of lambdas that are not member
 * accesses.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Common.MVVM.Tests
{
  public class ObservableItemTests
  {
    /// <summary>
    /// Name raises through an expression and Age through a string, so the two setters cover both
    /// overloads.
    /// </summary>
    private class PersonViewModel : ObservableItem
    {
      private string _name;
      private int _age;

      public string Name
      {
        get { return _name; }
        set { _name = value; RaisePropertyChanged( () => Name); }
      }

      public int Age
      {
        get { return _age; }
        set { _age = value; RaisePropertyChanged( "Age"); }
      }

      public void RaiseAgeAsObject()
      {
        // Treating int Age as object wraps the member access in a boxing conversion, so the lambda
        // body is not a plain member access.
        RaisePropertyChanged<object>( () => Age);
      }
    }

    [Fact]
    public void RaisesPropertyChangedByNameAndByExpression()
    {
      var viewModel = new PersonViewModel();
      var raised = new List<string>();
      viewModel.PropertyChanged += ( sender, e) =>
      {
        Assert.Same( viewModel, sender);
        raised.Add( e.PropertyName);
      };

      viewModel.Name = "Ann";
      viewModel.Age = 30;

      // Names must arrive in assignment order.
      Assert.Equal( new[] { "Name", "Age" }, raised);
    }

    [Fact]
    public void RaisingWithoutSubscribersDoesNothing()
    {
      var viewModel = new PersonViewModel();

      // With no handler attached, the setter must finish without throwing.
      viewModel.Name = "Ann";

      Assert.Equal( "Ann", viewModel.Name);
    }

    [Fact]
    public void ExpressionThatIsNotAMemberAccessThrows()
    {
      var viewModel = new PersonViewModel();
      var raised = false;
      viewModel.PropertyChanged += ( sender, e) => raised = true;

      Assert.Throws<ArgumentException>( () => viewModel.RaiseAgeAsObject());
      // The exception must come before any notification reaches subscribers.
      Assert.False( raised);
    }
  }
}
