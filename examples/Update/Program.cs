/*
 * Command-line example that reads update information from the URL argument, prints its version,
 * time stamp and change log, and downloads the update into the folder argument. While downloading
 * it prints each byte-progress report. The exit code tells the outcome: 0 when the downloaded
 * file's checksum matches, 1 when it does not, and 2 when exactly two arguments are not given.
 */
using System;
using System.Threading.Tasks;
using Dial.Weltarel.Updater.Impl;
using Dial.Weltarel.Updater.Model;

namespace Update
{
    /// <summary>
    /// Reads the update information at URL and downloads the update into FOLDER.
    /// Usage: Update URL FOLDER
    /// </summary>
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: Update URL FOLDER");
                return 2;
            }

            var updater = new AppUpdater();
            var updateInfo = await updater.GetUpdateInfo(args[0]);
            Console.WriteLine("Version:    " + updateInfo.Version);
            Console.WriteLine("Time stamp: " + updateInfo.TimeStamp);
            Console.WriteLine("Change log: " + updateInfo.ChangeLog);

            var options = new DownloadOptions(args[1],
                progress => Console.WriteLine("Received " + progress.BytesTransferred + " of " + progress.TotalBytes + " bytes"));
            var result = await updater.DownloadUpdate(updateInfo, options);
            Console.WriteLine("Saved to:   " + result.LocalFilePath);
            Console.WriteLine(result.IsValid ? "Checksum matches." : "Checksum does not match: the download is not valid.");
            return result.IsValid ? 0 : 1;
        }
    }
}
