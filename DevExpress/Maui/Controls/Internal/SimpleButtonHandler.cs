/*
 * Declares a handler contract with one parameterless Map method per simple-button setting, and an
 * empty SimpleButton handler class deriving from DXViewHandler. The Map methods cover background,
 * text, border and icon colors for the normal, pressed and disabled states. They also cover
 * padding, corners, border thickness, icon placement, font, shadow, ripple, enabled state, text,
 * content and content alignment.
 */
using DevExpress.Maui.Core;
using DevExpress.Maui.Core.Internal;

namespace DevExpress.Maui.Controls.Internal {
    public interface ISimpleButtonHandler : Microsoft.Maui.IElementHandler {
        void MapBackgroundColor();
        void MapDisabledBackgroundColor();
        void MapPressedBackgroundColor();
        void MapTextColor();
        void MapDisabledTextColor();
        void MapPressedTextColor();
        void MapPadding();
        void MapBorderColor();
        void MapPressedBorderColor();
        void MapDisabledBorderColor();
        void MapCornerRadius();
        void MapBorderThickness();
        void MapCornerMode();
        void MapIcon();
        void MapIconColor();
        void MapPressedIconColor();
        void MapDisabledIconColor();
        void MapIconIndent();
        void MapIconVisible();
        void MapIconHorizontalPosition();
        void MapFontAttributes();
        void MapFontFamily();
        void MapFontSize();
        void MapShowShadow();
        void MapUseRippleEffect();
        void MapIsEnabled();
        void MapText();
        void MapContent();
        void MapHorizontalContentAlignment();
        void MapVerticalContentAlignment();
    }
    public class SimpleButtonHandler : DevExpress.Maui.Core.Internal.DXViewHandler<SimpleButton> {
        public SimpleButtonHandler() { }
    }
}
