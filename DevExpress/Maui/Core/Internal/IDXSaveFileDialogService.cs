using System.IO;
using System.Threading.Tasks;
using Microsoft.Maui.Storage;

namespace DevExpress.Maui.Core.Internal {
    /// <summary>
    /// Provides means for saving a file from a stream to the file system available on current device.
    /// </summary>
    public interface IDXSaveFileDialogService {
        /// <summary>
        /// Saves a file to the local system from the specified stream.
        /// </summary>
        /// <param name="stream">A stream that contains the data of a file to be saved.</param>
        /// <param name="fileName">A string value that specifies the file name including its extension.</param>
        /// <param name="options">A <see cref="PickOptions"/> object that specifies file type information for the file being saved.</param>
        /// <returns>A task object that is completed after the operation has been completed.</returns>
        Task<bool> SaveAsync(Stream stream, string fileName, PickOptions options);
    }
}
