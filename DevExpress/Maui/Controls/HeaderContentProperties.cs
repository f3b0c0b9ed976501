/*
 * Byte-backed and plain enums for header content alignment, position and elements, plus tab item
 * content and icon sides.
 */
namespace DevExpress.Maui.Controls {
    public enum HeaderContentAlignment : byte { Start, End, Center }
    public enum HeaderContentPosition : byte { Default, Top, Bottom, Left, Right }
    public enum HeaderElements : byte { Default, Text, Icon, TextAndIcon }
    public enum TabItemContentPosition { Left, Right }
    public enum IconHorizontalPosition { Left, Right }
}
