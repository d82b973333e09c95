// Stand-in for the Windows Script Host COM class WshShell (IWshRuntimeLibrary), which exists only
// on Windows. A shortcut (.lnk) is a Windows shell object that cannot be made here, so
// CreateShortcut refuses with NotSupportedException.
using System;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            throw new NotSupportedException("Windows Script Host não está disponível: atalho " + PathLink + " não criado.");
        }
    }
}
