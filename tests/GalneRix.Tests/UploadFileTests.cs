/*
 * Each test starts AutoUpdateService.exe under mono as its own process, on a free loopback port,
 * inside a fresh temp folder, so uploads/ is created there. All web requests go through that
 * process as the proxy, and the service answers by SOAP operation whatever the host or path.
 * Console output is captured because clsUploadFile reports its outcome there. xUnit builds a new
 * instance for each test, and Dispose restores the console, kills the service and deletes the
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GalneRix;
using Xunit;

namespace GalneRix.Tests
{
    /// <summary>
    /// Runs clsUploadFile against the update service stand-in, started on a free port in its own
    /// folder and reached through the proxy, as the README's start command does.
    /// </summary>
    public class UploadFileTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly Process service;
        readonly StringWriter console = new StringWriter();
        readonly TextWriter stdout = Console.Out;

        public UploadFileTests()
        {
            Directory.CreateDirectory(folder);
            // Port 0 lets the system pick an unused port. The listener is stopped at once so that
            // the service can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpdateService.exe");
            service = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port)
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // The service prints its "Listening" line only after the listener has started, so this
            // read waits until it accepts requests.
            service.StandardOutput.ReadLine();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            Console.SetOut(console);
        }

        public void Dispose()
        {
            Console.SetOut(stdout);
            service.Kill();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The bytes come from a Random seeded with the size, and the file holds that data. The
        /// parameter file carries the given FromEmail line and fixed values for the rest.
        /// clsUploadFile then runs on it.
        /// </summary>
        string Upload(int size, string fromEmailLine)
        {
            string data = Path.Combine(folder, "data.bin");
            byte[] bytes = new byte[size];
            new Random(size).NextBytes(bytes);
            File.WriteAllBytes(data, bytes);
            string param = Path.Combine(folder, "upload.txt");
            File.WriteAllLines(param, new[] { fromEmailLine, "toemail=to@b.example", "UserName=Tester",
                "Note1=first", "Note2=second", "Note3=third", "Note4=fourth", "FilePath=" + data });
            clsConstant.args = new[] { "GalneRix.exe", "UPLOADFILE", param };
            new clsUploadFile();
            return data;
        }

        [Fact]
        public void FileUnderFourMillionBytesArrivesWithRemarks()
        {
            // A file of 3999999 bytes is accepted and 4000000 is refused, so the limit lies
            // between the two.
            string data = Upload(3999999, "FromEmail=from@a.example");
            Assert.Equal("Upload File Complete", console.ToString().Trim());
            Assert.Equal(File.ReadAllBytes(data), File.ReadAllBytes(Path.Combine(folder, "uploads", "data.bin")));
            // The user name and the four notes are joined with the two characters /n, not with
            // line breaks.
            Assert.Contains("Remarks: Tester/nfirst/nsecond/nthird/nfourth/n",
                File.ReadAllText(Path.Combine(folder, "uploads", "data.bin.mail.txt")));
        }

        [Fact]
        public void UploadThatServiceRefusesIsReportedAsFailed()
        {
            // A folder in the way of uploads/data.bin keeps the service from storing the file.
            Directory.CreateDirectory(Path.Combine(folder, "uploads", "data.bin"));
            // The service's write fails and it answers false, which the client prints as a
            // failure.
            Upload(10, "FromEmail=from@a.example");
            Assert.Equal("Upload File Failed", console.ToString().Trim());
        }

        [Fact]
        public void TooLargeFileOrMissingFromMailSendsNothing()
        {
            Upload(4000000, "FromEmail=from@a.example");
            // An empty first line leaves the parameter file with no FromEmail key at all.
            Upload(10, "");
            Assert.Equal(new[] { "The file selected exceeds the size limit for uploads.", "From Mail not provided" },
                console.ToString().Trim().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            // The service creates uploads/ only when handling UploadFile, so its absence shows
            // that neither call reached that operation.
            Assert.False(Directory.Exists(Path.Combine(folder, "uploads")));
        }
    }
}
