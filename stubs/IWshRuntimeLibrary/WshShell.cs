// Stand-in for the Windows Script Host COM class WshShell (IWshRuntimeLibrary), which exists only
// on Windows. CreateShortcut hands back a plain shortcut object that keeps its target and icon and,
// on Save, writes them as text to the shortcut's path.
using System.IO;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    public class WshShortcut
    {
        public WshShortcut(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
        public string TargetPath { get; set; }
        public string IconLocation { get; set; }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FullName));
            File.WriteAllText(FullName, "[InternetShortcut]\r\nURL=file:///" + TargetPath + "\r\nIconFile=" + IconLocation + "\r\n");
        }
    }
}
