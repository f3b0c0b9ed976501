/*
 * Handler that binds a DXViewBaseCore to a platform view seen through IPView, mirroring its
 * appearance and gesture settings and keeping platform children in ZIndex order. When the virtual
 * view changes, it gives the platform view a VView wrapper, pushes appearance and gestures, and
 * rebuilds the children sorted by ZIndex. VView holds the owner weakly and forwards measure,
 * arrange and gesture callbacks to it. Most operations return early once the platform view reports
 * itself disposed.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.LifecycleEvents;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Linq;

#nullable enable

namespace DevExpress.Maui.Core.Internal {
	public class DXViewBaseHandler : DXViewHandlerBase<DXViewBaseCore> {
		/// <summary>
		/// Background and BackgroundColor map to no-ops, so the base view mapper does not apply
		/// them; the background reaches the platform view as BackgroundBrush in UpdateAppearance.
		/// </summary>
		public static readonly IPropertyMapper<DXViewBaseCore, DXViewBaseHandler> PropertyMapper = new PropertyMapper<DXViewBaseCore, DXViewBaseHandler>(ViewHandler.ViewMapper) {
			["BackgroundColor"] = (h, x) => { },
			["Background"] = (h, x) => { }
		};

		public IPView PView => ((IPView)PlatformView);
		public DXViewBaseHandler() : base(PropertyMapper) { }
		public DXViewBaseHandler(IPropertyMapper mapper, CommandMapper? commandMapper = null) : base(mapper, commandMapper) { }

		#region Handler processing

		protected override object? CreatePlatformView() => null;

		protected override void InitOnVirtualViewChanged([NotNull] object pView, DXViewBaseCore? ov, [NotNull] DXViewBaseCore nv) {
			// A different UserInteractionEnabled between the old and new view rebuilds the
			// platform view, and RecreatePlatformView reruns this method instead of continuing.
			if(ov != null && ov.UserInteractionEnabled != nv.UserInteractionEnabled) {
				RecreatePlatformView();
				return;
			}
			var p = (IPView)pView;
			p.VirtualView = new VView(VirtualView);
			UpdateAppearance(p, nv);
			UpdateGestureRecognizers(p, nv);
			// Only a replaced view has children of its own to remove before the new ones are
			// added.
			if(ov != null) ClearChildren();
			// Children are added in ZIndex order, and each AddChild computes its platform index
			// from the same ordering.
			nv.VisualChildrenCore
				.OrderBy(x => x.ZIndex)
				.ForEach(AddChild);
		}

		protected override void UnInit([NotNull] object pView) {
			var p = (IPView)pView;
			// A wrapper with a null owner turns later platform callbacks into no-ops, with
			// MauiMeasure returning a default size.
			p.VirtualView = new VView(null);
			ClearChildren(p);
		}
		#endregion

		#region Public API
		public void UpdateAppearance() => UpdateAppearance(PView, VirtualView);
		public void UpdateGestureRecognizers() => UpdateGestureRecognizers(PView, VirtualView);
		public void AddChild(Element child) {
			if(PView.IsDisposed)
				return;
			// Position in the ZIndex-sorted list: with ZIndex values 0, 2 and 5, the child with 2
			// goes to index 1. OrderBy is stable, so equal ZIndex values keep collection order.
			int index = VirtualView.VisualChildrenCore.OrderBy(x => x.ZIndex).IndexOf(x => x == child);
			var pChild = child.ToPlatform(MauiContext!);
			PView.AddChild(pChild, index);
		}
		public void RemoveChild(Element child) {
			if(PView.IsDisposed)
				return;
			var pChild = child.ToPlatform(MauiContext!);
			PView.RemoveChild(pChild);
		}
		public void UpdateZOrder() {
			if(PView.IsDisposed)
				return;
			int index = 0;
			// Walks a snapshot of the sorted children and moves each one that sits at the wrong
			// platform index. Example: platform order [B, A] with A at ZIndex 0 and B at 1 moves A
			// from 1 to 0, after which B already sits at 1.
			foreach(var ve in VirtualView.VisualChildrenCore.OrderBy(x => x.ZIndex).ToList()) {
				var pChild = ve.ToPlatform(MauiContext!);
				int old = PView.IndexOfChild(pChild);
				if(old != index) {
					PView.RemoveChildAt(old);
					PView.AddChild(pChild, index);
				}
				++index;
			}
		}
		public void ClearChildren() => ClearChildren(PView);
		#endregion

		#region Ripple Effect
		internal void ShowRippleLayer() {
			if(PView.IsDisposed)
				return;
			PView.ShowRippleLayer();
		}
		internal void ShowRippleLayer(Point point) {
			if(PView.IsDisposed)
				return;
			PView.ShowRippleLayer(point);
		}
		internal void HideRippleLayer() {
			if(PView.IsDisposed)
				return;
			PView.HideRippleLayer();
		}
		#endregion

		void UpdateAppearance(IPView pView, DXViewBaseCore v) {
			if(pView.IsDisposed)
				return;
			pView.IsClippedToBounds = v.CoreIsClippedToBounds;
			pView.CornerRadius = v.CoreCornerRadius.GetNotNaN();
			pView.BorderThickness = v.CoreBorderThickness.GetNotNaN();
			pView.BorderColor = v.CoreBorderColor;
			pView.BackgroundBrush = v.CoreBackground;
			pView.RippleColor = v.CoreRippleColor;
			pView.RippleEffectPosition = v.CoreRippleEffectPosition;
		}

		void UpdateGestureRecognizers(IPView pView, DXViewBaseCore v) {
			if(pView.IsDisposed)
				return;
			pView.UseRippleEffect = v.CoreUseRippleEffect;
			// Pressed and released recognition is turned on when the ripple effect is used;
			// otherwise it is set to null.
			v.DXGestureRecognizer.RecognizePressedReleased = v.CoreUseRippleEffect ? true : null;
			v.DXGestureRecognizer.Update();
		}

		void ClearChildren(IPView pView) {
			if(pView.IsDisposed)
				return;
			pView.ClearChildren();
		}

		#region Nested
		public interface IPView {
			IVView VirtualView { get; set; }
			PGestureRecognizer? GestureRecognizer { get; }
			bool IsClippedToBounds { set; }
			/// <summary>
			/// Default interface member used by the handler's IsDisposed guards.
			/// </summary>
			public bool IsDisposed => DisposeExtensions.IsDisposed(this);
			bool UseRippleEffect { set; }
			Color? RippleColor { set; }
			Core.RippleEffectPosition RippleEffectPosition { set; }
			Thickness BorderThickness { set; }
			CornerRadius CornerRadius { set; }
			Color? BorderColor { set; }
			DXBrushConnector.ColorOrBrush BackgroundBrush { set; }
			void AddChild(object child, int index);
			void RemoveChild(object child);
			void RemoveChildAt(int index);
			int IndexOfChild(object child);
			void ClearChildren();
			void ShowRippleLayer();
			void ShowRippleLayer(Point point);
			void HideRippleLayer();
		}
		public interface IVView {
			Size MauiMeasure(double w, double h);
			void MauiArrange(Rect r);
			void MauiTap(Point pt);
			void MauiLongTap(Point pt);
			void MauiDoubleTap(Point pt);
			void MauiTapPressed(Point pt);
			void MauiTapReleased(Point pt);
			void MauiPan(Point position, Point translation, GestureStatus status);
			void MauiSwipe(SwipeDirection direction);
			void MauiPinch(double scale, Point p, GestureStatus status);
		}
		public class VView : IVView {
			/// <summary>
			/// Held weakly, so the wrapper does not keep the owner alive; once the owner is
			/// collected, every callback does nothing.
			/// </summary>
			readonly WeakReference ownerRef;
			public DXViewBaseCore? Owner => (DXViewBaseCore?)ownerRef.Target;
			public VView(DXViewBaseCore? owner) { ownerRef = new(owner); }
			Size IVView.MauiMeasure(double w, double h) => Owner?.MainMeasure(new(w, h)) ?? default;
			void IVView.MauiArrange(Rect r) => Owner?.MainArrange(r);
			void IVView.MauiTap(Point pt) => Owner?.RaiseTap(pt);
			void IVView.MauiLongTap(Point pt) => Owner?.RaiseLongTap(pt);
			void IVView.MauiDoubleTap(Point pt) => Owner?.RaiseDoubleTap(pt);
			void IVView.MauiTapPressed(Point pt) => Owner?.RaiseTapPressed(pt);
			void IVView.MauiTapReleased(Point pt) => Owner?.RaiseTapReleased(pt);
			void IVView.MauiPan(Point position, Point translation, GestureStatus status) => Owner?.RaisePan(position, translation, status);
			void IVView.MauiSwipe(SwipeDirection direction) => Owner?.RaiseSwipe(direction);
			/// <summary>
			/// Pinch is not forwarded to the owner.
			/// </summary>
			void IVView.MauiPinch(double scale, Point p, GestureStatus status) { }
		}
		#endregion
	}
}
