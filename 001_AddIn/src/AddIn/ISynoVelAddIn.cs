namespace AddIn
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// RegisterExtensionAs numbers these members for the host. Each name must be unique and match a
    /// public method of SynoVelAddIn, or registration stops.
    /// </summary>
    public interface ISynoVelAddIn
    {

        [return: MarshalAs(UnmanagedType.BStr)]
        string Ping([MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFilesList([MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DownloadFile([MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password, [MarshalAs(UnmanagedType.BStr)] string remoteFileName, [MarshalAs(UnmanagedType.BStr)] string localFileName);

        [return: MarshalAs(UnmanagedType.BStr)]
        string UploadFile([MarshalAs(UnmanagedType.BStr)] string username, [MarshalAs(UnmanagedType.BStr)] string password, [MarshalAs(UnmanagedType.BStr)] string localFileName);
    }
}
