/*
 * Base for handlers whose platform view is typed as object, turning MAUI's hooks into two: an init
 * that runs whenever a different virtual view is set, and an UnInit that runs on disconnect.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
namespace DevExpress.Maui.Core.Internal {
	public abstract class DXViewHandlerBase<TVirtualView> : ViewHandler<TVirtualView, object> where TVirtualView : class, IView {
		public sealed override void SetVirtualView(IView view) {
			IElement oldView = ((IElementHandler)this).VirtualView;
			base.SetVirtualView(view);
			var nv = VirtualView;
			// Setting the same view again skips init; on the first set the old view is null.
			if(!ReferenceEquals(oldView, nv)) {
				InitOnVirtualViewChanged(PlatformView, (TVirtualView)oldView, nv);
			}
		}
		protected DXViewHandlerBase(IPropertyMapper mapper, CommandMapper? commandMapper = null) : base(mapper, commandMapper) { }
		protected sealed override void ConnectHandler(object platformView) => base.ConnectHandler(platformView);
		protected abstract void InitOnVirtualViewChanged([NotNull] object pView, TVirtualView ov, [NotNull] TVirtualView nv);
		protected sealed override void DisconnectHandler(object platformView) {
			// UnInit runs before the base disconnect.
			UnInit(platformView);
			base.DisconnectHandler(platformView);
		}
		protected abstract void UnInit([NotNull] object pView);
		/// <summary>
		/// Disconnects and sets the same virtual view again, so MAUI creates a new platform view and
		/// InitOnVirtualViewChanged runs afresh.
		/// </summary>
		protected void RecreatePlatformView() {
			var view = VirtualView;
			((IElementHandler)this).DisconnectHandler();
			SetVirtualView(view);
		}
	}
}
