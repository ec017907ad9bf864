// Stands in for the host application, which is not rebuilt here: it creates the add-in (the host
// does so by the ProgId AddIn.SynoVelAddIn, through COM) and drives it through IInitDone and
// ILanguageExtender. Usage: mono ExampleHost.exe METHOD [ARGUMENT ...], e.g. Ping alice secret.
namespace AddIn.Example
{
    using System;
    using System.Linq;

    internal static class Program
    {
        private static int Main(string[] args)
        {
            var addIn = new SynoVelAddIn();
            IInitDone initDone = addIn;
            ILanguageExtender extender = addIn;

            initDone.Init(null);
            var info = new object[1];
            initDone.GetInfo(ref info);
            string extensionName = null;
            extender.RegisterExtensionAs(ref extensionName);

            int methodNum = -1;
            int paramCount = -1;
            if (args.Length > 0)
            {
                extender.FindMethod(args[0], ref methodNum);
                if (methodNum != -1)
                {
                    extender.GetNParams(methodNum, ref paramCount);
                }
            }
            if (paramCount != args.Length - 1)
            {
                Console.Error.WriteLine("usage: mono ExampleHost.exe METHOD [ARGUMENT ...]; methods: " +
                    "Ping USERNAME PASSWORD, GetFilesList USERNAME PASSWORD, " +
                    "DownloadFile USERNAME PASSWORD REMOTE_FILE LOCAL_FILE, UploadFile USERNAME PASSWORD LOCAL_FILE");
                initDone.Done();
                return 2;
            }

            bool hasRetVal = false;
            extender.HasRetVal(methodNum, ref hasRetVal);
            object retValue = null;
            object[] parameters = args.Skip(1).Cast<object>().ToArray();
            extender.CallAsFunc(methodNum, ref retValue, ref parameters);
            if (hasRetVal)
            {
                Console.WriteLine(retValue);
            }
            initDone.Done();
            return 0;
        }
    }
}
