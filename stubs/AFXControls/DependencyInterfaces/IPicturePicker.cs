// Stands in for the AFXControls library: its picture picker service (a platform implements it).
using System.IO;
using System.Threading.Tasks;

namespace AFXControls.DependencyInterfaces
{
    /// <summary>
    /// Takes or picks an image on the device. The tag names the requesting page so a pending
    /// request can be resumed after the app was restarted.
    /// </summary>
    public interface IPicturePicker
    {
        /// <summary>Opens the camera; the image as a seekable stream, or null if cancelled.</summary>
        Task<Stream> TakeImageAsStreamAsync(string tag);

        /// <summary>Opens the gallery; the image as a seekable stream, or null if cancelled.</summary>
        Task<Stream> PickImageAsStreamAsync(string tag);

        /// <summary>True while a take or pick request waits for its image.</summary>
        bool ImageTaskPending { get; }

        /// <summary>The pending request's result; null when nothing is pending.</summary>
        TaskCompletionSource<Stream> ImageTaskCompletionSource { get; }
    }
}
