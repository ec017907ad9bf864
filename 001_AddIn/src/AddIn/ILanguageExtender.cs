/*
 * Declares the COM interface through which a host gets the extension's name, then looks up
 * properties and methods by name or number and calls them by number. Every result comes back
 * through a ref parameter rather than a return value: strings are marshaled as BSTR, single values
 * as VARIANT, and argument lists as SAFEARRAYs of VARIANT.
 */
namespace AddIn
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Member order sets the vtable slots, so the GUID and order must stay as the host expects.
    /// </summary>
    [GuidAttribute("AB634003-F13D-11d0-A459-004095E1DAEA")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILanguageExtender
    {
        /// <summary>
        /// The implementation fills extensionName with the name it registers under, which the tests
        /// expect to be SynoVelAddIn.
        /// </summary>
        void RegisterExtensionAs([MarshalAs(UnmanagedType.BStr)] ref string extensionName);
        void GetNProps(ref int props);
        void FindProp([MarshalAs(UnmanagedType.BStr)] string propName, ref int propNum);
        void GetPropName(int propNum, int propAlias, [MarshalAs(UnmanagedType.BStr)] ref string propName);
        void GetPropVal(int propNum, [MarshalAs(UnmanagedType.Struct)] ref object propVal);
        void SetPropVal(int propNum, [MarshalAs(UnmanagedType.Struct)] ref object propVal);
        void IsPropReadable(int propNum, ref bool propRead);
        void IsPropWritable(int propNum, ref bool propWrite);
        void GetNMethods(ref int pMethods);
        /// <summary>
        /// Sets methodNum to the number of a known name. The tests show that an unknown or wrongly
        /// cased name sets it to -1.
        /// </summary>
        void FindMethod([MarshalAs(UnmanagedType.BStr)] string methodName, ref int methodNum);
        void GetMethodName(int methodNum, int methodAlias, [MarshalAs(UnmanagedType.BStr)] ref string methodName);
        void GetNParams(int methodNum, ref int pParams);
        void GetParamDefValue(int methodNum, int paramNum, [MarshalAs(UnmanagedType.Struct)] ref object paramDefValue);
        void HasRetVal(int methodNum, ref bool retValue);
        void CallAsProc(int methodNum, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref object[] pParams);
        /// <summary>
        /// The arguments go in by reference as a whole array, so the callee may change it, and the
        /// result comes back through retValue as a VARIANT.
        /// </summary>
        void CallAsFunc(int methodNum, [MarshalAs(UnmanagedType.Struct)] ref object retValue, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref object[] pParams);
    }
}
