/*
 * Update metadata filled from JSON through its settable properties; downloading reads
 * DownloadLocation and validation reads CheckSumMd5.
 */
using System;
using System.Collections.Generic;

namespace Dial.Weltarel.Updater.Model
{
    public class UpdateInfo
    {
        public Version Version { get; set; }
        public string DownloadLocation { get; set; }
        public string CheckSumMd5 { get; set; }
        public long SizeInBytes { get; set; }
        public DateTime TimeStamp { get; set; }
        public string ChangeLog { get; set; }
        public bool IsCompressed { get; set; }
        public List<string> LocalDialFiles { get; set; }
    }
}
