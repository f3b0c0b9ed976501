/*
 * Lists the encodings an edited image can be saved in: PNG or JPEG.
 */
namespace DevExpress.Maui.Editors {
    public enum ImageFormat {
        Png,
        Jpeg
    }
}
