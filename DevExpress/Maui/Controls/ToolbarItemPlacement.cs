/*
 * Enum that places a toolbar item in the tool strip or fixed at the left or right.
 */
namespace DevExpress.Maui.Controls {
    public enum ToolbarItemPlacement { ToolStrip, FixedLeft, FixedRight }
}
