/*
 * Contract for exporting an edited image as an ImageSource, into a caller-supplied stream, or as a
 * Base64 string. Each export takes PNG or JPEG and can be cropped, and the contract also reads the
 * crop area's bounds.
 */
using System.IO;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace DevExpress.Maui.Editors.Internal {
    public interface IImageEditExporter {
        ImageSource SaveAsImageSource(ImageFormat imageFormat, bool crop);
        void SaveAsStream(Stream stream, ImageFormat imageFormat, bool crop);
        string SaveAsBase64(ImageFormat imageFormat, bool crop);
        Rect GetCropAreaCoordinates();
    }
}
