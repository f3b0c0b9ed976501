/*
 * Contract for image edit actions: rotating left or right, flipping either way, switching the crop
 * shape and resetting.
 */
namespace DevExpress.Maui.Editors.Internal {
    public interface IImageEditInteractor {
        void RotateLeft();
        void RotateRight();
        void FlipVertical();
        void FlipHorizontal();
        void SwitchCropAreaShape();
        void Reset();
    }
}
