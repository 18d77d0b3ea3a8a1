/*
 * Carries where to save a download, how to cancel it and where to report its progress.
 */
using System;
using System.Threading;

namespace Dial.Weltarel.Updater.Model
{
    public class DownloadOptions
    {
        public string TargetFolder { get; set; }
        public Action<DownloadProgressArgs> DownloadProgressChanged { get; set; }
        public CancellationToken CancellationToken { get; set; }


        /// <summary>
        /// The shorter overloads fill in CancellationToken.None and a no-op progress callback, so
        /// UpdateDownloader can invoke DownloadProgressChanged without a null check.
        /// </summary>
        public DownloadOptions(string targetFolder) : this(targetFolder, CancellationToken.None, args => { }) { }
        public DownloadOptions(string targetFolder, CancellationToken cancellationToken) : this(targetFolder, cancellationToken, args => { }) { }
        public DownloadOptions(string targetFolder, Action<DownloadProgressArgs> downloadProgressChanged) : this(targetFolder, CancellationToken.None, downloadProgressChanged) { }

        /// <summary>
        /// Nothing is validated; a null callback here throws at the first progress event.
        /// </summary>
        public DownloadOptions(string targetFolder, CancellationToken ct, Action<DownloadProgressArgs> downloadProgressChanged)
        {
            TargetFolder = targetFolder;
            CancellationToken = ct;
            DownloadProgressChanged = downloadProgressChanged;
        }
    }
}
