/*
 * Handles the HTTP side of updating: it reads a JSON document into UpdateInfo, then streams the
 * file at its DownloadLocation to disk while passing ProgressMessageHandler events to the caller's
 * callback.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Handlers;
using System.Threading.Tasks;
using Dial.Weltarel.Updater.Model;
using Newtonsoft.Json;

namespace Dial.Weltarel.Updater.Impl
{
    internal class UpdateDownloader
    {
        /// <summary>
        /// Applies only to the metadata request; the download client leaves its timeout unset.
        /// </summary>
        public int ConnectionTimeoutInMs = 10000;

        public async Task<UpdateInfo> GetUpdateInfo(string uri)
        {
            string json;

            using (var httpClient = new HttpClient())
            {
                httpClient.Timeout = TimeSpan.FromMilliseconds(ConnectionTimeoutInMs);
                json = await httpClient.GetStringAsync(uri);
            }

            return JsonConvert.DeserializeObject<UpdateInfo>(json);
        }

        public async Task<string> GetUpdate(UpdateInfo updateInfo, DownloadOptions downloadOptions)
        {
            var progressHandler = InitProgressHandler(downloadOptions);

            using (var client = HttpClientFactory.Create(progressHandler))
            using (var stream = await client.GetStreamAsync(updateInfo.DownloadLocation))
            {
                var fileName = Path.GetFileName(updateInfo.DownloadLocation);
                
                var saveFilePath = Path.Combine(downloadOptions.TargetFolder, fileName);

                if (!Directory.Exists(downloadOptions.TargetFolder))
                    Directory.CreateDirectory(downloadOptions.TargetFolder);

                using (var saveFile = File.Create(saveFilePath))
                {
                    await stream.CopyToAsync(saveFile, 4096, downloadOptions.CancellationToken);
                }

                return saveFilePath;
            }
        }

        /// <summary>
        /// Each download gets its own handler, so the callback closure is bound to that call's
        /// options.
        /// </summary>
        private ProgressMessageHandler InitProgressHandler(DownloadOptions downloadOptions)
        {
            var progressHandler = new ProgressMessageHandler();

            progressHandler.HttpReceiveProgress += (sender, args) =>
            {
                downloadOptions.DownloadProgressChanged(new DownloadProgressArgs(args.BytesTransferred, args.TotalBytes));
            };

            return progressHandler;
        }
    }
}
