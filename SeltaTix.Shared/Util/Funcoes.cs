/*
 * Finds the folder of the running program, falling back when a lookup throws.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace SeltaTix.Shared.Util
{
    public class Funcoes
    {
        public static string CurrentDirectory
        {
            get
            {
                try
                {
                    // Adds a trailing backslash so callers can append a file name directly.
                    return Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + @"\";
                }
                catch
                {
                    try
                    {
                        // The working directory has no trailing backslash; an empty string is
                        // returned if this also throws.
                        return Environment.CurrentDirectory;
                    }
                    catch
                    {
                        return "";
                    }
                }
            }
        }
    }
}
