// Stand-in for the Windows Phone 8.1 runtime (Windows.Storage.Pickers): the file picker records the request; the host names the file.
using System.Collections.Generic;

namespace Windows.Storage.Pickers
{
    public enum PickerViewMode { List = 0, Thumbnail = 1 }

    public enum PickerLocationId { DocumentsLibrary = 0, ComputerFolder = 1, Desktop = 2, Downloads = 3, HomeGroup = 4, MusicLibrary = 5, PicturesLibrary = 6, VideosLibrary = 7 }

    /// <summary>PickSingleFileAndContinue leaves the app as on the phone: the host sees <see cref="PendingRequest"/>, then
    /// activates the app with a FileOpenPickerContinuationEventArgs over the file it picks.</summary>
    public sealed class FileOpenPicker
    {
        public IList<string> FileTypeFilter { get; } = new List<string>();
        public PickerViewMode ViewMode { get; set; }
        public PickerLocationId SuggestedStartLocation { get; set; }

        /// <summary>Host hook: the picker the app opened last, until the host answers it (sets it back to null).</summary>
        public static FileOpenPicker PendingRequest { get; set; }

        public void PickSingleFileAndContinue() => PendingRequest = this;
    }
}
