/*
 * Holds the progress of one download: bytes received out of the total, its state, source uri, file
 * name and video identifiers.
 */
using System;

namespace BrareRo.Helper
{
    public class DownloadStatus : PropertyChangeBase
    {
        /// <summary>
        /// Plain fields, so assigning them raises no change notification by itself.
        /// </summary>
        public long DownLoaded;
        public long TotalLength;
        public ProgressStatus ProgressStatus;
        public string Uri;
        public string DownloadFileName;
        public string TvId;
        public string VideoName;
        public DownloadStatus()
        {
        }

        /// <summary>
        /// Progress status defaults to Idle when omitted.
        /// </summary>
        public DownloadStatus(string uri, long downLoaded, long totalLength,string fileName,string tvId,string videoName,
            ProgressStatus progressStatus = ProgressStatus.Idle)
        {
            Uri = uri;
            DownLoaded = downLoaded;
            TotalLength = totalLength;
            ProgressStatus = progressStatus;
            DownloadFileName = fileName;
            TvId = tvId;
            VideoName = videoName;
        }
    }
}
