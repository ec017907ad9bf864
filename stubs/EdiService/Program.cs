// Stands in for the EDI web service, which can't be had here. It serves the add-in's own contract
// SolroVo.AddIn.ISynoVel over SOAP/HTTPS from a data folder: users.txt holds one "username password"
// a line, and each user's files lie in a subfolder named after the user.
// Usage: mono EdiService.exe DATA_FOLDER [ADDRESS]; the address is https://localhost:8443/EdiService.svc
// unless given. Refusals come back in the result strings, not as faults.
namespace EdiService
{
    using System;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using SolroVo.AddIn;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    internal class EdiService : ISynoVel
    {
        private const string Refused = "ERROR: wrong username or password";
        private readonly string dataFolder;

        public EdiService(string dataFolder)
        {
            this.dataFolder = dataFolder;
        }

        private bool Allowed(string username, string password)
        {
            return File.ReadLines(Path.Combine(dataFolder, "users.txt"))
                .Select(line => line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Any(user => user.Length == 2 && user[0] == username && user[1] == password);
        }

        public PingResponse Ping(PingRequest request)
        {
            return new PingResponse(Allowed(request.username, request.password) ? "OK" : Refused);
        }

        public GetFilesListResponse GetFilesList(GetFilesListRequest request)
        {
            if (!Allowed(request.username, request.password))
            {
                return new GetFilesListResponse(null, Refused);
            }
            var userFolder = Path.Combine(dataFolder, request.username);
            var names = Directory.Exists(userFolder)
                ? Directory.GetFiles(userFolder).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal).ToArray()
                : new string[0];
            return new GetFilesListResponse(names, "OK");
        }

        public DownloadFileResponse DownloadFile(DownloadFileRequest request)
        {
            if (!Allowed(request.username, request.password))
            {
                return new DownloadFileResponse(request.fileName, Refused, null);
            }
            var file = Path.Combine(dataFolder, request.username, request.fileName);
            if (!File.Exists(file))
            {
                return new DownloadFileResponse(request.fileName, "ERROR: no such file", null);
            }
            return new DownloadFileResponse(request.fileName, "OK", File.ReadAllBytes(file));
        }

        public UploadFileResponse UploadFile(UploadFileRequest request)
        {
            if (!Allowed(request.username, request.password))
            {
                return new UploadFileResponse(Refused);
            }
            var userFolder = Directory.CreateDirectory(Path.Combine(dataFolder, request.username)).FullName;
            // The add-in sends the caller's path whole; only its file-name part is kept.
            var name = Path.GetFileName(request.fileName.Replace('\\', '/'));
            using (var file = File.Create(Path.Combine(userFolder, name)))
            {
                request.content.CopyTo(file);
            }
            return new UploadFileResponse("OK");
        }

        private static int Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: mono EdiService.exe DATA_FOLDER [ADDRESS]");
                return 2;
            }
            var address = args.Length > 1 ? args[1] : "https://localhost:8443/EdiService.svc";
            var host = new ServiceHost(new EdiService(args[0]));
            host.AddServiceEndpoint(typeof(ISynoVel), new BasicHttpBinding(BasicHttpSecurityMode.Transport), address);
            host.Open();
            Console.WriteLine("EDI service stand-in listening at " + address + "; Ctrl+C stops it");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
