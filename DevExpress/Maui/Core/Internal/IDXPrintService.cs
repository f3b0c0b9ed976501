using System.IO;
using System.Threading.Tasks;

namespace DevExpress.Maui.Core.Internal {
    /// <summary>
    /// Provides means for printing using the native facilities of a platform being used.
    /// </summary>
    public interface IDXPrintService {
        /// <summary>
        /// Prints a document stored in the specified file.
        /// </summary>
        /// <param name="filePath">A string that specifies the path to a document to be printed.</param>
        /// <param name="jobTitle">
        /// A string value that specifies the document name.
        /// </param>
        /// <returns>A task object that is completed after the operation has been completed.</returns>
        Task<bool> PrintAsync(string filePath, string jobTitle);
        /// <summary>
        /// Prints a document from the specified stream.
        /// </summary>
        /// <param name="stream">A stream that contains the data of a document to be printed.</param>
        /// <param name="JobTitle">A string value that specifies the document name.</param>
        /// <returns>A task object that is completed after the operation has been completed.</returns>
        Task<bool> PrintAsync(Stream stream, string JobTitle);
    }
}
