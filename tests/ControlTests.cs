/*
 * Tests UI parts without a running app. A handler registered on a MAUI builder creates its
 * platform view, and a weak event reaches only live subscribers. A bottom sheet's close task waits
 * for Hidden, a virtualizing panel realises only the items in view, and a theme manager raises its
 * seed colour event.
 */
using DevExpress.Maui.Controls;
using DevExpress.Maui.Controls.Internal;
using DevExpress.Maui.Core;
using DevExpress.Maui.Core.Internal;
using DevExpress.Maui.Editors;
using DevExpress.Maui.Editors.Internal;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Platform;
using System.Runtime.CompilerServices;
using Xunit;

namespace Tests;

public class ControlTests
{
    [Fact]
    public void HandlerCreatesItsPlatformViewAndRecordsTheControl()
    {
        var builder = MauiApp.CreateBuilder();
        builder.ConfigureMauiHandlers(handlers => handlers.AddHandler<TextEdit, TextEditHandler>());
        var app = builder.Build();
        var control = new TextEdit();

        var handler = Assert.IsType<TextEditHandler>(control.ToHandler(new MauiContext(app.Services)));

        Assert.Same(control, handler.Element);
        Assert.NotNull(handler.PlatformView);
        Assert.Same(handler, control.Handler);
    }

    class Listener
    {
        public int Calls;
        public void OnRaised(object sender, EventArgs e) => Calls++;
    }

    /// <summary>
    /// NoInlining keeps the listener's creation in its own frame, so no local of the test method
    /// holds it and GC.Collect can reclaim it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static void AddShortLivedListener(WeakEvent<EventHandler, EventArgs> weakEvent) =>
        weakEvent.Add(new Listener().OnRaised);

    [Fact]
    public void WeakEventReachesLiveHandlersAndDropsCollectedOnes()
    {
        var weakEvent = new WeakEvent<EventHandler, EventArgs>();
        var kept = new Listener();
        var removed = new Listener();
        weakEvent.Add(kept.OnRaised);
        weakEvent.Add(removed.OnRaised);
        weakEvent.Remove(removed.OnRaised);
        AddShortLivedListener(weakEvent);
        // The short-lived listener is collected before Raise. Afterwards only the kept handler may
        // remain in weakHandlers, so both the removed entry and the collected one must be gone.
        GC.Collect();
        GC.WaitForPendingFinalizers();

        weakEvent.Raise(this, EventArgs.Empty);

        Assert.Equal(1, kept.Calls);
        Assert.Equal(0, removed.Calls);
        var handlers = (System.Collections.ICollection)typeof(WeakEvent<EventHandler, EventArgs>)
            .GetField("weakHandlers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!
            .GetValue(weakEvent)!;
        Assert.Single(handlers);
        // Keeps kept reachable until here, so the collection cannot reclaim it before the asserts
        // run.
        GC.KeepAlive(kept);
    }

    [Fact]
    public void WaitForCloseCompletesWhenTheSheetIsHidden()
    {
        var sheet = new BottomSheet { State = BottomSheetState.HalfExpanded };
        var closing = sheet.WaitForCloseAsync();
        // Moving between open states must leave the task pending; only Hidden completes it.
        sheet.State = BottomSheetState.FullExpanded;
        Assert.False(closing.IsCompleted);
        sheet.State = BottomSheetState.Hidden;
        Assert.True(closing.IsCompletedSuccessfully);
    }

    static int[] Realised(DXVirtualItemPanel panel) => panel.VisibleElements.Items.Select(x => x.Index).ToArray();

    [Fact]
    public void VirtualPanelRealisesOnlyTheItemsInView()
    {
        var panel = new DXVirtualItemPanel
        {
            ItemsCount = 100,
            ItemGetter = i => (i, 0),
            ViewFactory = _ => new Label { HeightRequest = 50, WidthRequest = 100 },
            ViewBinding = (view, item) => view.BindingContext = item,
        };
        IDXScrollInfo scroll = panel;

        // Items are 50 high in a 200-high view, so items 0 to 3 are realised and the extent is 100
        // × 50 = 5000.
        panel.Measure(300, 200);
        Assert.Equal([0, 1, 2, 3], Realised(panel));
        Assert.Equal(5000, scroll.ExtentHeight);

        // ScrollTo(10) puts item 10 at the top, at offset 10 × 50 = 500.
        scroll.ScrollTo(10);
        panel.Measure(300, 200);
        Assert.Equal(500, scroll.OffsetY);
        Assert.Equal([10, 11, 12, 13], Realised(panel));
        Assert.Equal([10, 11, 12, 13], panel.VisibleElements.Items.Select(x => (int)x.View.BindingContext));
        Assert.Equal(4, panel.Children.Count);

        // MakeVisible(20) scrolls just far enough to bring item 20 to the bottom. Its end at 21 ×
        // 50 = 1050, less the view height of 200, gives 850, so items 17 to 20 are realised.
        scroll.MakeVisible(20);
        panel.Measure(300, 200);
        Assert.Equal(850, scroll.OffsetY);
        Assert.Equal([17, 18, 19, 20], Realised(panel));

        // Zoom 2 about the origin doubles the offset, from 850 to 1700.
        panel.Zoom(2, new(0, 0));
        panel.Measure(300, 200);
        Assert.Equal(1700, scroll.OffsetY);

        // The zoom still holds, so 5 items of 100 give an extent of 500. The offset is clamped to
        // 500 − 200 = 300, leaving items 3 and 4.
        panel.ItemsCount = 5;
        panel.Measure(300, 200);
        Assert.Equal(300, scroll.OffsetY);
        Assert.Equal([3, 4], Realised(panel));

        // Laid out across, each item is 100 × 2 = 200 wide. That gives an extent of 5 × 200 =
        // 1000, with items 0 and 1 filling the 300-wide view from the start.
        panel.IsVertical = false;
        panel.Measure(300, 200);
        Assert.Equal([0, 1], Realised(panel));
        Assert.Equal(1000, scroll.ExtentWidth);

        // Clear drops every realised child and resets the offset to 0.
        panel.Clear();
        Assert.Empty(panel.Children);
        Assert.Equal(0, scroll.OffsetY);
    }

    [Fact]
    public void ThemeManagerRaisesSeedColorChanged()
    {
        IPlatformThemeManager manager = new PlatformThemeManager();
        object sender = null;
        manager.SeedColorChanged += (s, e) => sender = s;
        manager.RaiseSeedColorChanged();
        Assert.Same(manager, sender);
    }
}
