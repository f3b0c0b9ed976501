/*
 * Joins the ImageEdit view handler with the export and interaction contracts, so one object serves
 * both. As written, each interaction method returns at once with no effect, and SaveAsStream
 * writes nothing to the stream. SaveAsImageSource returns null, and GetCropAreaCoordinates returns
 * a default Rect whose position and size are all zero.
 */
using System.IO;
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace DevExpress.Maui.Editors.Internal {
    public class ImageEditHandler : DXViewHandler<ImageEdit>, IImageEditExporter, IImageEditInteractor {
        public void RotateLeft() { }
        public void RotateRight() { }
        public void FlipVertical() { }
        public void FlipHorizontal() { }
        public void SwitchCropAreaShape() { }
        public void Reset() { }

        public ImageSource SaveAsImageSource(ImageFormat imageFormat, bool crop) {
            return null;
        }
        public void SaveAsStream(Stream stream, ImageFormat imageFormat, bool crop) { }
        public string SaveAsBase64(ImageFormat imageFormat, bool crop) {
            return "";
        }
        public Rect GetCropAreaCoordinates() {
            return new Rect();
        }
    }
}
