namespace SolroVo.AddIn
{
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Diagnostics;
    using System.ServiceModel.Channels;

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName="AddIn.ISynoVel")]
    public interface ISynoVel
    {
        [OperationContract(Action="http://tempuri.org/ISynoVel/UploadFile", ReplyAction="http://tempuri.org/ISynoVel/UploadFileResponse")]
        UploadFileResponse UploadFile(UploadFileRequest request);

        [OperationContract(Action="http://tempuri.org/ISynoVel/DownloadFile", ReplyAction="http://tempuri.org/ISynoVel/DownloadFileResponse")]
        DownloadFileResponse DownloadFile(DownloadFileRequest request);

        [OperationContract(Action="http://tempuri.org/ISynoVel/GetFilesList", ReplyAction="http://tempuri.org/ISynoVel/GetFilesListResponse")]
        GetFilesListResponse GetFilesList(GetFilesListRequest request);

        [OperationContract(Action="http://tempuri.org/ISynoVel/Ping", ReplyAction="http://tempuri.org/ISynoVel/PingResponse")]
        PingResponse Ping(PingRequest request);
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName="UploadFileRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [DebuggerStepThrough()]
    public partial class UploadFileRequest
    {

        [MessageHeader(Namespace="http://tempuri.org/")]
        public string fileName;

        [MessageHeader(Namespace="http://tempuri.org/")]
        public string password;

        [MessageHeader(Namespace="http://tempuri.org/")]
        public string username;

        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream content;

        public UploadFileRequest()
        {
        }

        public UploadFileRequest(string fileName, string password, string username, System.IO.Stream content)
        {
            this.fileName = fileName;
            this.password = password;
            this.username = username;
            this.content = content;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName="UploadFileResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [DebuggerStepThrough()]
    public partial class UploadFileResponse
    {
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public string UploadFileResult;

        public UploadFileResponse()
        {
        }

        public UploadFileResponse(string UploadFileResult)
        {
            this.UploadFileResult = UploadFileResult;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName="DownloadFileRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [DebuggerStepThrough()]
    public partial class DownloadFileRequest
    {

        [MessageHeader(Namespace="http://tempuri.org/")]
        public string fileName;

        [MessageHeader(Namespace="http://tempuri.org/")]
        public string password;

        [MessageHeader(Namespace="http://tempuri.org/")]
        public string username;

        public DownloadFileRequest()
        {
        }

        public DownloadFileRequest(string fileName, string password, string username)
        {
            this.fileName = fileName;
            this.password = password;
            this.username = username;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName="DownloadFileResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [DebuggerStepThrough()]
    public partial class DownloadFileResponse
    {

        [MessageHeader(Namespace="http://tempuri.org/")]
        public string fileName;

        [MessageHeader(Namespace="http://tempuri.org/")]
        public string result;

        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public byte[] content;

        public DownloadFileResponse()
        {
        }

        public DownloadFileResponse(string fileName, string result, byte[] content)
        {
            this.fileName = fileName;
            this.result = result;
            this.content = content;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName="GetFilesListRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [DebuggerStepThrough()]
    public partial class GetFilesListRequest
    {

        [MessageHeader(Namespace="http://tempuri.org/")]
        public string password;

        [MessageHeader(Namespace="http://tempuri.org/")]
        public string username;

        public GetFilesListRequest()
        {
        }

        public GetFilesListRequest(string password, string username)
        {
            this.password = password;
            this.username = username;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName="GetFilesListResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [DebuggerStepThrough()]
    public partial class GetFilesListResponse
    {
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public string[] filesList;

        [MessageBodyMember(Namespace="http://tempuri.org/", Order=1)]
        public string result;

        public GetFilesListResponse()
        {
        }

        public GetFilesListResponse(string[] filesList, string result)
        {
            this.filesList = filesList;
            this.result = result;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName="Ping", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [DebuggerStepThrough()]
    public partial class PingRequest
    {

        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public string username;

        [MessageBodyMember(Namespace="http://tempuri.org/", Order=1)]
        public string password;

        public PingRequest()
        {
        }

        public PingRequest(string username, string password)
        {
            this.username = username;
            this.password = password;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName="PingResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [DebuggerStepThrough()]
    public partial class PingResponse
    {
        [MessageBodyMember(Namespace="http://tempuri.org/", Order=0)]
        public string PingResult;

        public PingResponse()
        {
        }

        public PingResponse(string PingResult)
        {
            this.PingResult = PingResult;
        }
    }

    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public partial class SynoVelClient : ClientBase<ISynoVel>, ISynoVel
    {

        public SynoVelClient()
        {
        }

        public SynoVelClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        public SynoVelClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public SynoVelClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public SynoVelClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public UploadFileResponse UploadFile(UploadFileRequest request)
        {
            return base.Channel.UploadFile(request);
        }

        public DownloadFileResponse DownloadFile(DownloadFileRequest request)
        {
            return base.Channel.DownloadFile(request);
        }

        public GetFilesListResponse GetFilesList(GetFilesListRequest request)
        {
            return base.Channel.GetFilesList(request);
        }

        public PingResponse Ping(PingRequest request)
        {
            return base.Channel.Ping(request);
        }
    }
}
