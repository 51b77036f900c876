/*
 * Declares a COM interop view of a Windows Script Host shortcut: icon location and target path as
 * read-write BSTR properties, plus Save, each bound to the COM type by dispatch ID.
 */
namespace IWshRuntimeLibrary
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier makes this an embedded interop type matched to the COM interface by its GUID.
    /// </summary>
    [ComImport, DefaultMember("FullName"), TypeIdentifier, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    public interface IWshShortcut
    {
        string IconLocation {
        [DispId(0x3eb)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [DispId(0x3eb)]
        [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }

        string TargetPath {
        [DispId(0x3ed)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [DispId(0x3ed)]
        [param: In, MarshalAs(UnmanagedType.BStr)]
        set; }

        [DispId(0x7d1)]
        void Save();
    }
}
