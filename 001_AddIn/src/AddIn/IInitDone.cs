/*
 * Declares the IUnknown-based COM interface a host uses to start a component with a connection
 * object, fill an info array, and shut it down.
 */
namespace AddIn
{
    using System.Runtime.InteropServices;

    [GuidAttribute("AB634001-F13D-11d0-A459-004095E1DAEA")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInitDone
    {
        void Init([MarshalAsAttribute(UnmanagedType.IDispatch)] object connection);
        void Done();
        void GetInfo([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref object[] info);

    }
}
