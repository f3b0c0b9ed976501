/*
 * Scrolling panel that hands item virtualization to a layout object and tracks the scroll offset,
 * viewport and extent for an attached scroll view. Each item-source property writes through to the
 * layout and invalidates measure, and the layout's constructor callback puts each view it produces
 * into Children. Measure picks a viewport size, asks the layout for the extent, then pulls the
 * offset back inside it. Offset changes are clamped to zero or more and only trigger a new measure
 * when the value actually changes.
 */
using System;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using System.Linq;
using System.Collections.ObjectModel;
using DevExpress.Maui.Core.Internal;
#nullable enable
namespace DevExpress.Maui.Core {
	public partial class DXVirtualItemPanel : DXViewBase, IDXScrollInfo {
		readonly DXVirtualItemPanelLayout layout;

		/// <summary>
		/// Both stay at -1 until the first MeasureCore assigns them.
		/// </summary>
		internal double ViewportWidth { get; private set; } = -1;
		internal double ViewportHeight { get; private set; } = -1;
		public ObservableCollection<VisualElement> Children => VisualChildrenCore;
		
		public bool IsVertical {
			get => layout.IsVertical;
			set {
				layout.IsVertical = value;
				OnOrientationChanged();
			}
		}
		public int ItemsCount {
			get => layout.ItemsCount;
			set {
				layout.ItemsCount = value;
				InvalidateMeasure();
			}
		}
		public Func<int, (object, int)> ItemGetter {
			get => layout.ItemGetter;
			set {
				layout.ItemGetter = value;
				InvalidateMeasure();
			}
		}
		public Func<(object, int), View?>? ViewFactory {
			get => layout.ViewFactory;
			set {
				layout.ViewFactory = value;
				// Clear drops the children built by the previous factory, resets the offset to
				// zero and scrolls the attached scroll view back to the origin.
				Clear();
				InvalidateMeasure();
			}
		}
		public Action<View, object>? ViewBinding {
			get => layout.ViewBinding;
			set {
				layout.ViewBinding = value;
				InvalidateMeasure();
			}
		}
		internal VisibleElementCollection VisibleElements => layout.VisibleElements;

		Point Offset {
			get => layout.Offset;
			set {
				// Negative coordinates clamp to zero, so (-5, 30) becomes (0, 30). An unchanged
				// value returns early, and no measure is invalidated.
				var ov = new Point(Math.Max(0, value.X), Math.Max(0, value.Y));
				if(Offset == ov)
					return;
				layout.Offset = ov;
				InvalidateMeasure();
			}
		}


		double ExtentWidth { get; set; }
		double ExtentHeight { get; set; }
		IDXScrollView? ScrollView { get; set; }

		public DXVirtualItemPanel() {
			// The layout calls this back with an item whose View is put into Children; the cast
			// requires that View to be a VisualElement.
			layout = new DXVirtualItemPanelLayout(x => {
				Children.Add((VisualElement)x.View);
			});
		}
		internal void ScrollTo(int index) { 
			layout.ScrollTo(index, out Point offset, DXScrollToPosition.Start);
			Offset = offset;
		}
		internal void ScrollIntoView(int index, double dx, double dy) { 
		}
		internal void MakeVisible(int index) {
			layout.ScrollTo(index, out Point offset, DXScrollToPosition.MakeVisible);
			Offset = offset;
		}
		internal void ScrollTo(double x, double y) {
			// Forwards to the scroll view only when one is attached and its position differs from
			// the one asked for.
			if(ScrollView == null || (ScrollView.ScrollX == x && ScrollView.ScrollY == y))
				return;
			ScrollView.ScrollTo(x, y);
		}
		internal void Zoom(double scale, Point focusPointInViewport) {
			layout.Zoom(scale, focusPointInViewport, out Point offset);
			// When zoom leaves the offset unchanged, the Offset setter would return without
			// invalidating, so the new scale needs this explicit call.
			if(Offset == offset) {
				InvalidateMeasure();
			}
			else {
				Offset = offset;
			}
		}
		/// <summary>
		/// Zooms about the viewport centre: a 400×800 viewport zooms about (200, 400).
		/// </summary>
		internal void Zoom(double scale) => Zoom(scale, new(ViewportWidth / 2, ViewportHeight / 2));
		internal void Clear() {
			Children.Clear();
			layout.Clear(true);
			Offset = Point.Zero;
			ScrollTo(0, 0);
		}
		protected override Size MeasureCore(Size s) {
			ViewportWidth = s.Width;
			ViewportHeight = s.Height;
			// With nothing to show, the extent keeps the viewport size across the scroll axis and
			// zero along it, the offset resets and the panel measures as zero.
			if(ItemGetter == null || ItemsCount == 0 || ViewFactory == null) {
				ExtentWidth = IsVertical ? ViewportWidth : 0;
				ExtentHeight = IsVertical ? 0 : ViewportHeight;
				Offset = Point.Zero;
				return Size.Zero;
			}
			// An attached scroll view's viewport takes precedence over the constraint passed to
			// measure.
			if(ScrollView != null) {
				ViewportWidth = ScrollView.ViewportWidth;
				ViewportHeight = ScrollView.ViewportHeight;
			}
			// An infinite constraint falls back to the screen size, so the layout always gets a
			// finite viewport.
			ViewportWidth = double.IsInfinity(ViewportWidth) ? DisplayHelper.CurrentScreenWidth : ViewportWidth;
			ViewportHeight = double.IsInfinity(ViewportHeight) ? DisplayHelper.CurrentScreenHeight : ViewportHeight;

			var size = layout.Measure(ViewportWidth, ViewportHeight);
			ExtentWidth = size.Width;
			ExtentHeight = size.Height;
			CorrectOffsetIfNeeded();
			return size;
		}
		protected override void ArrangeCore(Rect bounds) {
			layout.ArrangeChildren(bounds.Size);
		}
		/// <summary>
		/// Keeps the offset within 0 … extent − viewport on each axis, so that a shrunk list or a
		/// larger viewport never leaves the panel scrolled past its end.
		/// </summary>
		void CorrectOffsetIfNeeded() {
			// Example: with extent height 1000, viewport 800 and offset Y 500, Y becomes 200. When
			// the extent is smaller than the viewport, the limit is 0.
			var corrected = new Point(Math.Min(Offset.X, Math.Max(0, ExtentWidth - ViewportWidth)), Math.Min(Offset.Y, Math.Max(0, ExtentHeight - ViewportHeight)));
			if(corrected == Offset)
				return;
			Offset = corrected;
			// Measures again so the layout reflects the corrected offset; the extent from this
			// pass is not stored.
			layout.Measure(ViewportWidth, ViewportHeight);
		}
		void OnOrientationChanged() {
			// Unlike Clear, Children and the offset are kept; only the layout is reset.
			layout.Clear(false);
			InvalidateMeasure();
		}

		#region IDXScrollInfo
		/// <summary>
		/// The scroll view's position goes through the Offset setter, so it is clamped and
		/// invalidates measure only on change.
		/// </summary>
		void IDXScrollInfo.ScrollTo(double x, double y) => Offset = new(x, y);
		void IDXScrollInfo.ScrollTo(int index) => ScrollTo(index);
		void IDXScrollInfo.MakeVisible(int index) => MakeVisible(index);
		void IDXScrollInfo.SetScrollView(IDXScrollView scrollView) {
			ScrollView = scrollView;
		}
		double IDXScrollInfo.ViewportWidth => ViewportWidth;
		double IDXScrollInfo.ViewportHeight => ViewportHeight;
		double IDXScrollInfo.OffsetX => Offset.X;
		double IDXScrollInfo.OffsetY => Offset.Y;
		double IDXScrollInfo.ExtentWidth => ExtentWidth;
		double IDXScrollInfo.ExtentHeight => ExtentHeight;
		#endregion
	}
}
