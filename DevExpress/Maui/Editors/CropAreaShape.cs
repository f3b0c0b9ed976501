/*
 * Lists the shapes an image crop area can take: ellipse or rectangle.
 */
namespace DevExpress.Maui.Editors {
    public enum CropAreaShape {
        Ellipse,
        Rectangle
    }
}
