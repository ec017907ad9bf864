/*
 * Exposes four web-service operations (ping, file listing, download and upload) to a COM host
 * through the ILanguageExtender protocol. RegisterExtensionAs reflects over the class's interfaces
 * once and numbers each exposed method. It builds tables from name to number, from number to
 * parameter count and return flag, and from number to a MethodInfo index. FindMethod, GetNParams,
 * HasRetVal and CallAsFunc only read those tables. CallAsFunc invokes the matched method by
 * reflection, and each of the four methods hands a lambda to ServiceInvoker. ServiceInvoker builds
 * an HTTPS client for every call, runs the lambda, and turns failures into prefixed error strings.
 */
namespace AddIn
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using SolroVo.Properties;
    using System.IO;
    using SolroVo.AddIn;

    /// <summary>
    /// COM class the host creates by this ProgId. Only members of ISynoVelAddIn are exposed by
    /// number through ILanguageExtender; the other ILanguageExtender calls depend on the tables
    /// RegisterExtensionAs fills.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ProgId("AddIn.SynoVelAddIn")]
    [ComVisible(true)]
    public class SynoVelAddIn : IInitDone, ILanguageExtender, ISynoVelAddIn
    {
        //Common Initial Data

        private Hashtable nameToNumber;
        /// <summary>
        /// Keyed by boxed int member numbers and filled from nameToNumber once numbering ends, so
        /// each number maps back to exactly one name.
        /// </summary>
        private Hashtable numberToName;
        private Hashtable numberToParams;
        /// <summary>
        /// Gets an entry, always true, only for methods whose return type is not void; a void
        /// method has no key here.
        /// </summary>
        private Hashtable numberToRetVal;

        private Hashtable propertyNameToNumber;
        private Hashtable propertyNumberToName;

        /// <summary>
        /// These map a member number to an index into allMethodInfo or allPropertyInfo, so
        /// CallAsFunc reaches the MethodInfo without a name search.
        /// </summary>
        private Hashtable numberToMethodInfoIdx;
        private Hashtable propertyNumberToPropertyInfoIdx;

        /// <summary>
        /// These are the class's public methods and properties, read during registration; the
        /// indexes above are only valid against these arrays.
        /// </summary>
        private MethodInfo[] allMethodInfo;
        private PropertyInfo[] allPropertyInfo;

        public SynoVelAddIn()
        {
        }

        public void Init([MarshalAs(UnmanagedType.IDispatch)] object connection)
        {
        }

        /// <summary>
        /// Writes only element 0, so the host must pass an array with at least one element.
        /// </summary>
        public void GetInfo([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref object[] info)
        {
            // Component should put supported component technology version here
            info[0] = 2000;
        }

        public void Done()
        {
        }

        /// <summary>
        /// Must run before FindMethod, GetNParams, HasRetVal or CallAsFunc, which all read the
        /// tables built here. Methods and properties share one counter across interfaces: with the
        /// four methods of ISynoVelAddIn numbered 0 to 3 in reflection order, a following property
        /// would get 4.
        /// </summary>
        public void RegisterExtensionAs([MarshalAs(UnmanagedType.BStr)] ref string extensionName)
        {
            // Every exception in the body is caught and dropped, including the two COMExceptions
            // below and the ArgumentException from a duplicate key; the host then sees
            // extensionName unchanged, and the tables may be partly filled.
            try
            {
                // Fresh tables on each call mean that registering again renumbers from scratch
                // instead of throwing on keys already added.
                nameToNumber = new Hashtable();
                numberToName = new Hashtable();
                numberToParams = new Hashtable();
                numberToRetVal = new Hashtable();

                propertyNameToNumber = new Hashtable();
                propertyNumberToName = new Hashtable();

                numberToMethodInfoIdx = new Hashtable();
                propertyNumberToPropertyInfoIdx = new Hashtable();

                Type typeClass = this.GetType();

                Type[] interfaces = typeClass.GetInterfaces();

                // One counter serves methods and properties of all numbered interfaces, so numbers
                // start at 0 and have no gaps.
                int memberNumber = 0;

                //Methods

                foreach (Type i in interfaces)
                {
                    // Interfaces are skipped by simple name, so the host-protocol and runtime COM
                    // interfaces are never numbered; members of any other implemented interface
                    // are exposed.
                    if (!i.Name.Equals("IDisposable") &&
                     !i.Name.Equals("IManagedObject") &&
                     !i.Name.Equals("IRemoteDispatch") &&
                     !i.Name.Equals("IServicedComponentInfo") &&
                     !i.Name.Equals("IInitDone") &&
                     !i.Name.Equals("ILanguageExtender"))
                    {
                        MethodInfo[] methodsInfo = i.GetMethods();

                        foreach (MethodInfo m in methodsInfo)
                        {
                            // Add throws on a name already present, such as an overload or the
                            // same name in two interfaces, which ends registration through the
                            // catch below.
                            nameToNumber.Add(m.Name, memberNumber);
                            numberToParams.Add(memberNumber, m.GetParameters().Length);

                            if (typeof(void) != m.ReturnType)
                            {

                                numberToRetVal.Add(memberNumber, true);
                            }

                            memberNumber++;
                        }

                        //Properties
                        PropertyInfo[] propertyInfo = i.GetProperties();

                        foreach (PropertyInfo p in propertyInfo)
                        {
                            propertyNameToNumber.Add(p.Name, memberNumber);
                            memberNumber++;
                        }
                    }

                }

                //reverse hash
                foreach (DictionaryEntry nm in nameToNumber)
                {
                    numberToName.Add(nm.Value, nm.Key);
                }

                //reverse property hash
                foreach (DictionaryEntry pm in propertyNameToNumber)
                {
                    propertyNumberToName.Add(pm.Value, pm.Key);
                }

                // GetMethods returns the class's public methods, including those inherited from
                // object, so the match below is by name against the implementing class rather than
                // the interface.
                allMethodInfo = typeClass.GetMethods();
                allPropertyInfo = typeClass.GetProperties();

                //Methods
                bool methodPresent;
                foreach (DictionaryEntry nm in numberToName)
                {
                    methodPresent = false;

                    // The scan does not stop at the first match; a second public method with the
                    // same name would add the same key again and throw.
                    for (int j = 0; j < allMethodInfo.Length; j++)
                    {

                        if (allMethodInfo[j].Name.Equals(nm.Value.ToString()))
                        {
                            numberToMethodInfoIdx.Add(nm.Key, j);
                            methodPresent = true;
                        }

                    }

                    if (!methodPresent)
                    {
                        // Reached when the class implements an interface method only explicitly,
                        // since such a method is non-public and carries a qualified name that
                        // GetMethods does not return.
                        throw new COMException("Метод не реализован ");
                    }
                }

                //Properties
                bool propertyPresent;

                foreach (DictionaryEntry pm in propertyNumberToName)
                {
                    propertyPresent = false;

                    for (int k = 0; k < allPropertyInfo.Length; k++)
                    {

                        if (allPropertyInfo[k].Name.Equals(pm.Value.ToString()))
                        {
                            propertyNumberToPropertyInfoIdx.Add(pm.Key, k);
                            propertyPresent = true;
                        }

                    }

                    if (!propertyPresent)
                    {
                        throw new COMException("The property is not implemented");
                    }
                }

                //Add-in name            
                extensionName = "SynoVelAddIn";

            }
            catch (System.Exception)
            {

            }
        }

        public void GetNProps(ref int props)
        {

        }

        public void FindProp([MarshalAs(UnmanagedType.BStr)] string propName, ref int propNum)
        {

        }

        public void GetPropName(int propNum, int propAlias, [MarshalAs(UnmanagedType.BStr)] ref string propName)
        {

        }

        public void GetPropVal(int propNum, [MarshalAs(UnmanagedType.Struct)] ref object propVal)
        {

        }

        public void SetPropVal(int propNum, [MarshalAs(UnmanagedType.Struct)] ref object propVal)
        {

        }

        public void IsPropReadable(int propNum, ref bool propRead)
        {

        }

        public void IsPropWritable(int propNum, ref bool propWrite)
        {

        }

        public void GetNMethods(ref int pMethods)
        {

        }

        public void FindMethod([MarshalAs(UnmanagedType.BStr)] string methodName, ref int methodNum)
        {
            // Hashtable keys are case-sensitive; an unknown name gives -1, "not found".
            methodNum = nameToNumber.ContainsKey(methodName) ? (int)nameToNumber[methodName] : -1;

        }

        public void GetMethodName(int methodNum, int methodAlias, [MarshalAs(UnmanagedType.BStr)] ref string methodName)
        {

        }

        public void GetNParams(int methodNum, ref int pParams)
        {
            // A number that was never registered yields null from the Hashtable, and unboxing null
            // to int throws NullReferenceException.
            pParams = (int)numberToParams[methodNum];

        }

        public void GetParamDefValue(int methodNum, int paramNum, [MarshalAs(UnmanagedType.Struct)] ref object paramDefValue)
        {

        }

        public void HasRetVal(int methodNum, ref bool retValue)
        {
            // Reads true for the four string-returning methods; a number with no entry, such as a
            // void method, yields null and the unboxing cast throws.
            retValue = (bool)numberToRetVal[methodNum];

        }

        /// <summary>
        /// The body is empty, so calling a method as a procedure runs nothing; the exposed methods
        /// execute only through CallAsFunc.
        /// </summary>
        public void CallAsProc(int methodNum, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref object[] pParams)
        {

        }

        public void CallAsFunc(int methodNum, [MarshalAs(UnmanagedType.Struct)] ref object retValue, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref object[] pParams)
        {
            // pParams becomes the positional argument list, so its length must equal the count
            // GetNParams reported (four strings for DownloadFile). An exception thrown inside the
            // method reaches the host wrapped in TargetInvocationException, though ServiceInvoker
            // already returns most failures of the four methods as strings.
            retValue = allMethodInfo[(int)numberToMethodInfoIdx[methodNum]].Invoke(this, pParams);
        }

        // тип делегата, использующегося для определения, 
        // какой метод веб-сервиса будет вызван
        private delegate string ServiceInvokeFunction(SynoVelClient client);

        //
        // Запускает выполнения `function` с условием того, что `function` обращается к `client`  
        //
        private string ServiceInvoker(ServiceInvokeFunction function)
        {
            // Transport mode means the endpoint must use HTTPS; no transport-level client
            // credential is sent, because username and password travel inside each request.
            var binding = new BasicHttpBinding();
            binding.Security.Mode = BasicHttpSecurityMode.Transport;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            // Buffered mode holds each whole message in memory, including an uploaded file's
            // stream and a downloaded byte array.
            binding.TransferMode = TransferMode.Buffered;
            // The binding, address and client are built outside the try, so a malformed address
            // throws to the caller instead of becoming an error string.
            var remoteAddress = new EndpointAddress(Settings.Default.SynoVelEndpoint);
            var client = new SynoVelClient(binding, remoteAddress);
            try
            {
                // Close runs only after the operation returns; if Close itself throws, the general
                // catch below turns that into an error string.
                string result = function(client);
                client.Close();
                return result;
            }
            catch (EndpointNotFoundException e)
            {
                // Callers can tell failures apart by the prefixes NO CONNECTION:, for an
                // unreachable service, and ERROR:, for anything else; the inner exception's
                // message is appended when present.
                var result = "NO CONNECTION: Сервис не доступен. " + e.Message;
                if (e.InnerException != null)
                {
                    result = result + " " + e.InnerException.Message;
                }
                return result;
            }
            catch (Exception e)
            {
                return "ERROR: " + e.Message;
            }
            finally
            {
                // Abort runs in every case, even after a successful Close, so the channel is
                // released when the operation threw.
                client.Abort();
            }
        }

        public string Ping(string username, string password)
        {
            return ServiceInvoker(client =>
            {
                // Here username and password go in the message body, while the other three
                // requests carry them as message headers.
                return client.Ping(new PingRequest { username = username, password = password }).PingResult;
            });
        }

        public string GetFilesList(string username, string password)
        {
            return ServiceInvoker(client =>
            {
                var result = "";
                var response = client.GetFilesList(new GetFilesListRequest { username = username, password = password });
                // Names are joined with ; and no trailing separator: [a.txt, b.txt, c.txt] gives
                // a.txt;b.txt;c.txt, and an empty array gives an empty string. A null filesList
                // throws, which ServiceInvoker reports as ERROR:.
                for (var i = 0; i < response.filesList.Length; i++)
                {
                    if (i == response.filesList.Length - 1)
                    {
                        result += response.filesList[i];
                    }
                    else
                    {
                        result += response.filesList[i] + ";";
                    }
                }
                return result;
            });
        }

        public string DownloadFile(string username, string password, string remoteFileName, string localFileName)
        {
            return ServiceInvoker(client =>
            {
                var result = "";
                var response = client.DownloadFile(new DownloadFileRequest { fileName = remoteFileName, username = username, password = password });
                // The file is written only when content is present; otherwise the empty string is
                // returned, even if the service set result.
                if (response != null && response.content != null)
                {
                    result = response.result;
                    // WriteAllBytes creates or overwrites localFileName; if it throws, the result
                    // already read is lost and ServiceInvoker returns an ERROR: string instead.
                    File.WriteAllBytes(localFileName, response.content);
                }
                return result;
            });
        }

        public string UploadFile(string username, string password, string localFileName)
        {
            return ServiceInvoker(client =>
            {
                string result;
                try
                {
                    UploadFileResponse response;
                    // The stream stays open until the call returns, because the request reads it
                    // while the message is sent; leaving the using block closes it even when the
                    // call throws.
                    using (System.IO.Stream content = new FileStream(localFileName, FileMode.Open, FileAccess.Read))
                    {
                        // fileName carries the local path exactly as the caller gave it,
                        // directories included.
                        response = client.UploadFile(new UploadFileRequest { username = username, password = password, fileName = localFileName, content = content});
                    }
                    result = response.UploadFileResult;
                }
                catch (IOException)
                {
                    // FileNotFoundException and DirectoryNotFoundException derive from IOException
                    // and land here. UnauthorizedAccessException does not, so an access-denied
                    // file reaches ServiceInvoker, which returns an ERROR: string with the system
                    // message.
                    result = "ERROR: Невозможно открыть файл";
                }
                return result;
            });
        }
    }
}
