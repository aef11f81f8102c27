// Stand-in for the Windows Script Host object model (the COM library IWshRuntimeLibrary) where
// it is not available, as under Mono: only the members AutoClick calls. Save writes the
// shortcut's target, arguments and working folder to the shortcut file as text, one
// "Name=value" line each, instead of a Windows .lnk file.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>
        /// A shortcut to be saved at pathLink; nothing is written until Save.
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }

        private class WshShortcut : IWshShortcut
        {
            private readonly string m_pathLink;

            public WshShortcut(string pathLink)
            {
                m_pathLink = pathLink;
            }

            public string TargetPath { get; set; }
            public string Arguments { get; set; }
            public string WorkingDirectory { get; set; }

            public void Save()
            {
                File.WriteAllText(m_pathLink, "TargetPath=" + TargetPath + "\nArguments=" + Arguments + "\nWorkingDirectory=" + WorkingDirectory + "\n");
            }
        }
    }
}
