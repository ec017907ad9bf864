namespace AddIn.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using Xunit;

    // Starts the EDI service stand-in on a data folder of its own, as a user does.
    public sealed class ServiceFixture : IDisposable
    {
        /// <summary>
        /// A new GUID for each fixture keeps one run from reusing another run's folder.
        /// </summary>
        public readonly string Data = Path.Combine(Path.GetTempPath(), "edi-tests-" + Guid.NewGuid().ToString("N"));
        private readonly Process service;

        public ServiceFixture()
        {
            Directory.CreateDirectory(Path.Combine(Data, "alice"));
            // Each line holds a name and a password separated by a space. bob gets no folder here,
            // so the upload test also relies on the service creating one.
            File.WriteAllText(Path.Combine(Data, "users.txt"), "alice secret\nbob hunter2\n");
            File.WriteAllText(Path.Combine(Data, "alice", "b.xml"), "<b/>");
            // a.xml is written after b.xml, so the a.xml;b.xml order expected later comes from
            // sorting, not from creation order.
            File.WriteAllText(Path.Combine(Data, "alice", "a.xml"), "<order>4607</order>");
            service = ServiceTests.Start("EdiService.exe", Data);
            // The service prints this line only after its host has opened, so reading it blocks
            // until the endpoint is listening.
            Assert.StartsWith("EDI service stand-in listening", service.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            // The service sleeps forever and never exits on its own. Waiting for the exit lets it
            // release the folder before the folder is deleted.
            service.Kill();
            service.WaitForExit();
            Directory.Delete(Data, true);
        }
    }

    // The four jobs through the example host exe, which the host's stand-in starts with its own
    // App.config pointing at the stand-in service.
    public class ServiceTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture fixture;

        public ServiceTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        internal static Process Start(string exe, params string[] args)
        {
            // Each argument is wrapped in double quotes, so a path containing spaces stays a
            // single argument.
            var info = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + " \"" + string.Join("\" \"", args) + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = System.Text.Encoding.UTF8,
            };
            // Together with the UTF-8 output encoding, this keeps non-ASCII result text, such as
            // the add-in's Russian errors, readable across the pipe.
            info.EnvironmentVariables["LANG"] = "C.UTF-8";
            return Process.Start(info);
        }

        private static string Host(params string[] args)
        {
            using (var host = Start("ExampleHost.exe", args))
            {
                // Reading all output before waiting for the exit keeps a full pipe from stalling
                // the child process.
                var output = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                // Only trailing newlines are trimmed, which drops the line ending added by
                // Console.WriteLine. An empty result therefore yields "".
                return output.TrimEnd('\n');
            }
        }

        [Fact]
        public void Ping()
        {
            Assert.Equal("OK", Host("Ping", "alice", "secret"));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Assert.StartsWith("ERROR:", Host("Ping", "alice", "wrong"));
        }

        [Fact]
        public void GetFilesList()
        {
            // The names come back sorted and joined with semicolons.
            Assert.Equal("a.xml;b.xml", Host("GetFilesList", "alice", "secret"));
        }

        [Fact]
        public void DownloadFile()
        {
            var local = Path.Combine(fixture.Data, "downloaded.xml");
            Assert.Equal("OK", Host("DownloadFile", "alice", "secret", "a.xml", local));
            Assert.Equal("<order>4607</order>", File.ReadAllText(local));
        }

        [Fact]
        public void DownloadOfMissingRemoteFileWritesNothing()
        {
            var local = Path.Combine(fixture.Data, "missing.xml");
            // For a missing remote file the add-in returns an empty result, not the service's
            // error text, and creates no local file.
            Assert.Equal("", Host("DownloadFile", "alice", "secret", "missing.xml", local));
            Assert.False(File.Exists(local));
        }

        [Fact]
        public void UploadFile()
        {
            var local = Path.Combine(fixture.Data, "invoice.xml");
            File.WriteAllText(local, "<invoice>9864</invoice>");
            // bob passes a full local path. The service keeps only its file-name part, so the
            // upload lands in bob's folder as invoice.xml.
            Assert.Equal("OK", Host("UploadFile", "bob", "hunter2", local));
            Assert.Equal("<invoice>9864</invoice>", File.ReadAllText(Path.Combine(fixture.Data, "bob", "invoice.xml")));
        }
    }
}
