/*
 * Declares the Windows Script Host shortcut interface for COM interop, matched to the COM type by
 * its Guid. Every member is dispatched by DispId: FullName is read-only and is the default member,
 * IconLocation and TargetPath are read and written as BSTR strings, and Save writes the shortcut.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    [DefaultMember("FullName"), Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), TypeIdentifier]
    [ComImport]
    public interface IWshShortcut
    {
        [DispId(0)]
        string FullName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x3eb)]
        string IconLocation { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3eb)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3eb)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x3ed)]
        string TargetPath { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ed)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ed)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Setting IconLocation or TargetPath only changes the COM object, so Save has to be called
        /// afterwards for the shortcut file to change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2001)]
        void Save();
    }
}
