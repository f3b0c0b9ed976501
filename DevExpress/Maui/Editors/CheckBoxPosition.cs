/*
 * Lists the four positions a check box can take: Start, Top, End, Bottom.
 */
namespace DevExpress.Maui.Editors {
    public enum CheckBoxPosition {
        Start,
        Top,
        End,
        Bottom
    }
}
