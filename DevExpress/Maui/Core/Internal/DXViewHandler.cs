/*
 * Provides a generic MAUI view handler base. When the platform view is created, the base records
 * the virtual view, builds the native view through an abstract factory, and then lets subclasses
 * configure it. A one-argument variant fixes the platform type to object. A separate container
 * class pairs a visual element with an optional data template and holds ripple settings for it.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Handlers;

#nullable enable
namespace DevExpress.Maui.Core.Internal {
    public abstract class DXViewHandler<V, N> : ViewHandler<V, N>
        where V : View, IDXViewController where N : class {
        protected abstract N CreateNativeView();
        public V? Element { get; private set; }
        /// <summary>
        /// Null while PlatformView has not been created yet, or when it is not an N.
        /// </summary>
        public N? Control => PlatformView as N;
        /// <summary>
        /// Built from the stock MAUI ViewMapper, so a handler created with the parameterless
        /// constructor keeps the standard view property mappings.
        /// </summary>
        protected static readonly PropertyMapper<IView, ViewHandler> DXViewMapper = new(ViewMapper);
        protected DXViewHandler() : base(DXViewMapper) { }
        protected DXViewHandler(IPropertyMapper mapper) : base(mapper) { }
        protected DXViewHandler(IPropertyMapper mapper, CommandMapper? commandMapper) : base(mapper, commandMapper) {
        }
        protected bool IsUpdateOnThemeChanged { get; private set; } = false;
        protected virtual void Setup(N platformView) { }
        /// <summary>
        /// Element is assigned before CreateNativeView and Setup run, so both can read it. Setup
        /// gets the new view before MAUI receives it as the platform view.
        /// </summary>
        protected override N CreatePlatformView() {
            Element = VirtualView;
            N platformView = CreateNativeView();
            Setup(platformView);
            return platformView;
        }
        protected override void ConnectHandler(N nativeView) { }
        protected override void DisconnectHandler(N nativeView) { }
        public override void UpdateValue(string property) { }
        protected virtual void UpdateAll() {
        }
        protected virtual void AfterInvalidateView() {
        }
        protected virtual void BeforeInvalidateView() {
        }
    }
    public class DXViewHandler<V> : DXViewHandler<V, object>
        where V : View, IDXViewController {
        /// <summary>
        /// Sealed, so subclasses of the one-argument form cannot supply another platform object.
        /// </summary>
        protected sealed override object CreateNativeView() {
            return new object();
        }
    }
    public class DXViewContainer {
        internal bool UseRippleEffect { get; set; }
        internal object? RippleColor { get; set; }
        internal RippleEffectPosition RippleEffectPosition { get; set; }
        internal VisualElement Element { get; private set; }
        internal DataTemplate? Template { get; private set; }
        internal Action? Update { get; set; }
        internal object? PlatformView { get; private set; }
        /// <summary>
        /// The element is required and fixed after construction. The template may be null and also
        /// cannot be changed later.
        /// </summary>
        public DXViewContainer(VisualElement view, DataTemplate? template) {
            Element = view;
            Template = template;
        }
        public void ClearMeasureCache() {}
        public void ShowRippleEffect(object? touchLocation) {}
        public void HideRippleEffect() {}
    }
}
