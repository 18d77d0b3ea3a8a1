/*
 * Tests AppUpdater, HashCalc and the assembly path helpers against a small HTTP server that the
 * test runs itself. The constructor fills _package with 100000 bytes from a seeded Random, starts
 * an HttpListener on a free loopback port and runs Serve in the background. Serve answers each
 * request from _files by URL path, so tests put their content into _files before calling the
 * updater. Dispose closes the listener, which ends Serve, and deletes the download folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Dial.Weltarel.Updater.Impl;
using Dial.Weltarel.Updater.Model;
using Dial.Weltarel.Updater.Util;
using Xunit;

namespace Dial.Weltarel.Tests
{
    public class UpdaterTests : IDisposable
    {
        private readonly byte[] _package = new byte[100000];
        /// <summary>
        /// Each test instance gets a new folder, which Dispose deletes.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid());
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _baseUrl;

        public UpdaterTests()
        {
            // Seed 7 gives the same package bytes on every run.
            new Random(7).NextBytes(_package);
            _baseUrl = "http://127.0.0.1:" + FreePort() + "/";
            _listener.Prefixes.Add(_baseUrl);
            _listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // GetContextAsync throws once Dispose has closed the listener, and returning then
                // ends the loop.
                try { context = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                byte[] body;
                // Paths missing from _files get 404 with an empty body.
                context.Response.StatusCode = _files.TryGetValue(context.Request.Url.AbsolutePath, out body) ? 200 : 404;
                body = body ?? new byte[0];
                context.Response.ContentLength64 = body.Length;
                await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the system pick an unused port, which is read back and then
            // released for the listener.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string Md5(byte[] content)
        {
            // Produces lowercase hex without separators, the form HashCalc returns by default.
            return Convert.ToHexString(MD5.HashData(content)).ToLower();
        }

        public void Dispose()
        {
            _listener.Close();
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        [Fact]
        public async Task GetUpdateInfoReadsEveryField()
        {
            _files["/update.json"] = Encoding.UTF8.GetBytes(@"{""Version"":""2.1.0.7"",""DownloadLocation"":""" + _baseUrl + @"p.zip"",
                ""CheckSumMd5"":""abc"",""SizeInBytes"":100000,""TimeStamp"":""2026-12-01T08:30:00"",""ChangeLog"":""Fixes"",
                ""IsCompressed"":true,""LocalDialFiles"":[""a.dat"",""b.dat""]}");

            // Version and TimeStamp come back parsed into Version and DateTime, and LocalDialFiles
            // comes back as a string array.
            var info = await new AppUpdater().GetUpdateInfo(_baseUrl + "update.json");

            Assert.Equal(new Version(2, 1, 0, 7), info.Version);
            Assert.Equal(_baseUrl + "p.zip", info.DownloadLocation);
            Assert.Equal("abc", info.CheckSumMd5);
            Assert.Equal(100000, info.SizeInBytes);
            Assert.Equal(new DateTime(2026, 12, 1, 8, 30, 0), info.TimeStamp);
            Assert.Equal("Fixes", info.ChangeLog);
            Assert.True(info.IsCompressed);
            Assert.Equal(new[] { "a.dat", "b.dat" }, info.LocalDialFiles);
        }

        [Fact]
        public async Task DownloadUpdateSavesTheFileReportsProgressAndChecksIt()
        {
            _files["/p.zip"] = _package;
            // The checksum is given in upper case, so a valid result shows that the comparison
            // ignores case.
            var info = new UpdateInfo { DownloadLocation = _baseUrl + "p.zip", CheckSumMd5 = Md5(_package).ToUpper() };
            var progress = new List<DownloadProgressArgs>();

            var result = await new AppUpdater().DownloadUpdate(info, new DownloadOptions(_folder, progress.Add));

            Assert.True(result.IsValid);
            // The local file is named after the last segment of the download URL.
            Assert.Equal(Path.Combine(_folder, "p.zip"), result.LocalFilePath);
            Assert.Equal(_package, File.ReadAllBytes(result.LocalFilePath));
            Assert.NotEmpty(progress);
            // The last progress report covers all 100000 bytes out of a total of 100000.
            Assert.Equal(_package.Length, progress[progress.Count - 1].BytesTransferred);
            Assert.Equal(_package.Length, progress[progress.Count - 1].TotalBytes);
        }

        [Fact]
        public async Task DownloadWithAnotherChecksumIsNotValid()
        {
            _files["/p.zip"] = _package;
            // A checksum of other bytes marks the download invalid, but the file is still written.
            var info = new UpdateInfo { DownloadLocation = _baseUrl + "p.zip", CheckSumMd5 = Md5(new byte[] { 1 }) };

            var result = await new AppUpdater().DownloadUpdate(info, new DownloadOptions(_folder));

            Assert.False(result.IsValid);
            Assert.True(File.Exists(result.LocalFilePath));
        }

        [Fact]
        public async Task GetUpdateInfoThrowsWhenNoServerAnswers()
        {
            // Nothing listens on a newly chosen free port, so the request cannot connect.
            await Assert.ThrowsAsync<HttpRequestException>(() => new AppUpdater().GetUpdateInfo("http://127.0.0.1:" + FreePort() + "/update.json"));
        }

        [Fact]
        public async Task HashCalcHashesAFileWithAndWithoutDelimiter()
        {
            Directory.CreateDirectory(_folder);
            var file = Path.Combine(_folder, "f.bin");
            File.WriteAllBytes(file, _package);
            var hashCalc = new HashCalc();

            Assert.Equal(Md5(_package), await hashCalc.GetCheckSumMd5(file));
            Assert.Equal(Convert.ToHexString(SHA1.HashData(_package)).ToLower(), await hashCalc.GetCheckSumSha1(file));
            Assert.Equal(Convert.ToHexString(SHA512.HashData(_package)).ToLower(), await hashCalc.GetCheckSumSha512(file));

            // With the delimiter kept, the hash takes BitConverter form, with byte pairs joined by
            // dashes, still in lower case.
            hashCalc.KeepHashDelimiter = true;
            Assert.Equal(BitConverter.ToString(MD5.HashData(_package)).ToLower(), await hashCalc.GetCheckSumMd5(file));
        }

        [Fact]
        public void AssemblyPathExtensionsFindTheTestAssembly()
        {
            var assembly = Assembly.GetExecutingAssembly();

            Assert.Equal(assembly.Location, assembly.GetAssemblyFilePath());
            Assert.Equal(Path.GetDirectoryName(assembly.Location), assembly.GetAssemblyFolder());
            Assert.Equal("Dial.Weltarel.Tests", assembly.GetAssemblyFileNameWithoutExtension());
        }
    }
}
