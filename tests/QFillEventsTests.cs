/*
 * xUnit tests that drive the stub control's Select and EmptyList methods and record what reaches
 * handlers subscribed through the QFill interface. They check that removing a handler or disposing
 * the control stops delivery, and that neither event fires the other event's handlers.
 */
using System.Collections.Generic;
using QBQFillLib;
using QBQFillLib.Stubs;
using Xunit;

public class QFillEventsTests
{
    [Fact]
    public void SelectionChangedReachesEachHandlerUntilItIsRemoved()
    {
        var control = new QFillControl();
        QFill fill = control;
        var first = new List<string>();
        var second = new List<string>();
        _IQFillEvents_SelectionChangedEventHandler firstHandler = first.Add;
        var emptied = 0;
        fill.SelectionChanged += firstHandler;
        fill.SelectionChanged += second.Add;
        fill.ListEmptied += () => emptied++;

        control.Select("Acme Supply");
        // This new delegate is bound to a different list, so it matches no subscribed handler:
        // removing it changes nothing, and both lists still receive "Bob's Bakery".
        fill.SelectionChanged -= new List<string>().Add;
        control.Select("Bob's Bakery");
        fill.SelectionChanged -= firstHandler;
        control.Select("Cole Hardware");

        Assert.Equal(new[] { "Acme Supply", "Bob's Bakery" }, first);
        Assert.Equal(new[] { "Acme Supply", "Bob's Bakery", "Cole Hardware" }, second);
        Assert.Equal(0, emptied);
    }

    [Fact]
    public void ListEmptiedReachesItsHandlerUntilDisposed()
    {
        var control = new QFillControl();
        QFill fill = control;
        var emptied = 0;
        var selected = 0;
        fill.ListEmptied += () => emptied++;
        fill.SelectionChanged += _ => selected++;

        control.EmptyList();
        // After Dispose neither event reaches its handler, so emptied stays at 1, and selected
        // stays at 0 because Select is only called after Dispose.
        control.Dispose();
        control.EmptyList();
        control.Select("Acme Supply");

        Assert.Equal(1, emptied);
        Assert.Equal(0, selected);
    }
}
