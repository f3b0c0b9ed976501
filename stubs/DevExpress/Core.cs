// Stand-in for the DevExpress.Maui.Core package, which is not served here: the base views,
// the virtualizing layout and the helpers that parts 002, 003 and 004 call, with only the
// members those parts use. The platform side (native views, gestures) is not rebuilt.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

#nullable enable
namespace DevExpress.Maui.Core {
    public class ValueChangedEventArgs<T> : EventArgs {
        public T OldValue { get; }
        public T NewValue { get; }
        public ValueChangedEventArgs(T oldValue, T newValue) {
            OldValue = oldValue;
            NewValue = newValue;
        }
    }

    public class DXViewInvalidateEventArgs : EventArgs { }

    /// <summary>
    /// A MAUI view whose children live in VisualChildrenCore; the Core… values feed the native
    /// container (DXViewBaseHandler), the Main…/Raise… methods are its callbacks.
    /// </summary>
    public abstract class DXViewBaseCore : View, IDXViewController {
        public event EventHandler<DXViewInvalidateEventArgs>? InvalidateView;
        public ObservableCollection<VisualElement> VisualChildrenCore { get; } = new();
        public bool UserInteractionEnabled { get; set; } = true;
        public bool CoreIsClippedToBounds { get; set; }
        public CornerRadius CoreCornerRadius { get; set; }
        public Thickness CoreBorderThickness { get; set; }
        public Color? CoreBorderColor { get; set; }
        public DXBrushConnector.ColorOrBrush CoreBackground { get; set; }
        public Color? CoreRippleColor { get; set; }
        public RippleEffectPosition CoreRippleEffectPosition { get; set; }
        public bool CoreUseRippleEffect { get; set; }
        public DXGestureRecognizer DXGestureRecognizer { get; } = new();

        protected DXViewBaseCore() {
            VisualChildrenCore.CollectionChanged += OnVisualChildrenChanged;
        }
        void OnVisualChildrenChanged(object? sender, NotifyCollectionChangedEventArgs e) {
            e.OldItems?.Cast<VisualElement>().ForEach(x => x.Parent = null);
            e.NewItems?.Cast<VisualElement>().ForEach(x => x.Parent = this);
        }
        protected virtual Size MeasureCore(Size constraint) => Size.Zero;
        protected virtual void ArrangeCore(Rect bounds) { }
        protected override Size MeasureOverride(double widthConstraint, double heightConstraint) =>
            DesiredSize = MeasureCore(new Size(widthConstraint, heightConstraint));
        protected override Size ArrangeOverride(Rect bounds) {
            Frame = bounds;
            ArrangeCore(bounds);
            return bounds.Size;
        }
        public Size MainMeasure(Size constraint) => MeasureCore(constraint);
        public void MainArrange(Rect bounds) => ArrangeCore(bounds);
        public void RaiseTap(Point point) { }
        public void RaiseLongTap(Point point) { }
        public void RaiseDoubleTap(Point point) { }
        public void RaiseTapPressed(Point point) { }
        public void RaiseTapReleased(Point point) { }
        public void RaisePan(Point position, Point translation, GestureStatus status) { }
        public void RaiseSwipe(SwipeDirection direction) { }
    }

    public abstract class DXViewBase : DXViewBaseCore { }

    public class DXGestureRecognizer {
        public bool? RecognizePressedReleased { get; set; }
        public void Update() { }
    }

    public static class DXBrushConnector {
        public struct ColorOrBrush { }
    }

    public class DXScrollView : View, IDXViewController {
        public event EventHandler<DXViewInvalidateEventArgs>? InvalidateView;
    }

    /// <summary>
    /// The device screen; a fixed terminal size on this target.
    /// </summary>
    public static class DisplayHelper {
        public static double CurrentScreenWidth => 800;
        public static double CurrentScreenHeight => 1280;
    }

    /// <summary>
    /// Lays the items out in one column (IsVertical) or one row, each as long as its view's
    /// HeightRequest or WidthRequest, and realises only the items that meet the viewport.
    /// Views of items that leave the viewport are kept and bound again to the next items.
    /// </summary>
    internal class DXVirtualItemPanelLayout {
        readonly Action<LayoutElement> onElementCreated;
        readonly Dictionary<int, double> lengths = new();
        readonly List<LayoutElement> recycled = new();
        double scale = 1;
        double viewport;

        public bool IsVertical { get; set; } = true;
        public int ItemsCount { get; set; }
        public Func<int, (object, int)> ItemGetter { get; set; } = null!;
        public Func<(object, int), View?>? ViewFactory { get; set; }
        public Action<View, object>? ViewBinding { get; set; }
        public VisibleElementCollection VisibleElements { get; private set; } = new(16);
        public Point Offset { get; set; }

        public DXVirtualItemPanelLayout(Action<LayoutElement> onElementCreated) {
            this.onElementCreated = onElementCreated;
        }

        double Start => IsVertical ? Offset.Y : Offset.X;
        double ViewLength(View view) => (IsVertical ? view.HeightRequest : view.WidthRequest) is var l && l > 0 ? l : 0;
        double Length(int index) => (lengths.TryGetValue(index, out var l) ? l : lengths.Values.FirstOrDefault()) * scale;
        double Position(int index) => Enumerable.Range(0, index).Sum(Length);

        bool MeetsViewport(double position, int index) =>
            position < Start + viewport && (position + Length(index) > Start || Length(index) == 0);
        public Size Measure(double width, double height) {
            viewport = IsVertical ? height : width;
            var kept = VisibleElements.Items.ToList();
            foreach(var element in kept.Where(x => x.Index >= ItemsCount || !MeetsViewport(Position(x.Index), x.Index)).ToList()) {
                kept.Remove(element);
                element.View.IsVisible = false;
                recycled.Add(element);
            }
            VisibleElements = new(16);
            double position = 0;
            for(int i = 0; i < ItemsCount; i++) {
                if(MeetsViewport(position, i))
                    VisibleElements.AddToEnd(kept.FirstOrDefault(x => x.Index == i) ?? Realise(i));
                position += Length(i);
            }
            return IsVertical ? new Size(width, position) : new Size(position, height);
        }
        LayoutElement Realise(int index) {
            var item = ItemGetter(index);
            var element = recycled.FirstOrDefault();
            if(element != null) {
                recycled.Remove(element);
                element = new LayoutElement(index, element.View);
                element.View.IsVisible = true;
            } else {
                element = new LayoutElement(index, ViewFactory!(item)!);
                onElementCreated(element);
            }
            ViewBinding?.Invoke(element.View, item.Item1);
            lengths[index] = ViewLength(element.View);
            return element;
        }
        public void ArrangeChildren(Size size) {
            foreach(var element in VisibleElements.Items) {
                double position = Position(element.Index) - Start, length = Length(element.Index);
                var bounds = IsVertical
                    ? new Rect(-Offset.X, position, size.Width, length)
                    : new Rect(position, -Offset.Y, length, size.Height);
                ((IView)element.View).Arrange(bounds);
            }
        }
        public void ScrollTo(int index, out Point offset, DXScrollToPosition position) {
            double start = Position(index), value = start;
            if(position == DXScrollToPosition.MakeVisible)
                value = start < Start ? start : Math.Max(Start, start + Length(index) - viewport);
            offset = IsVertical ? new Point(Offset.X, value) : new Point(value, Offset.Y);
        }
        public void Zoom(double scale, Point focus, out Point offset) {
            this.scale *= scale;
            double focusAlong = IsVertical ? focus.Y : focus.X, along = (Start + focusAlong) * scale - focusAlong;
            offset = IsVertical ? new Point(Offset.X, along) : new Point(along, Offset.Y);
        }
        public void Clear(bool clearViews) {
            if(!clearViews)
                recycled.AddRange(VisibleElements.Items);
            else
                recycled.Clear();
            VisibleElements = new(16);
            lengths.Clear();
        }
    }

    public abstract class FilterModelBase { }
    public class FilterModelClient { }
}

namespace DevExpress.Maui.Core.Internal {
    internal class LayoutElement {
        public int Index { get; }
        public View View { get; }
        public LayoutElement(int index, View view) {
            Index = index;
            View = view;
        }
    }

    public interface IPlatformThemeManager {
        event EventHandler SeedColorChanged;
        void RaiseSeedColorChanged();
    }
    public class HCTColorModel { }
    public enum SystemBarBehavior { Default, Immersive }
    public class CollectionWrapper { }
    public class FilteringUIContext { }
    public interface IFilteringUIFormOwner { }
    public interface IFilteringUIContentContainerController { }
    public class DetailFormOwner { }
    public class DetailFormViewModelBase { }
    public class ValidateItemEventArgs : EventArgs { }

    public static class EnumerableExtensions {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action) {
            foreach(var item in source)
                action(item);
        }
        public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate) {
            int index = 0;
            foreach(var item in source) {
                if(predicate(item))
                    return index;
                index++;
            }
            return -1;
        }
    }
    public static class LayoutExtensions {
        static double NotNaN(double value) => double.IsNaN(value) ? 0 : value;
        public static CornerRadius GetNotNaN(this CornerRadius r) =>
            new(NotNaN(r.TopLeft), NotNaN(r.TopRight), NotNaN(r.BottomLeft), NotNaN(r.BottomRight));
        public static Thickness GetNotNaN(this Thickness t) =>
            new(NotNaN(t.Left), NotNaN(t.Top), NotNaN(t.Right), NotNaN(t.Bottom));
    }
    public static class DisposeExtensions {
        /// <summary>
        /// A native view that can be disposed counts as disposed once its handle is gone; the
        /// platform views of this target are never disposed.
        /// </summary>
        public static bool IsDisposed(object view) => view == null;
    }
}
