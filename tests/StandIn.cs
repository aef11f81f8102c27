using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace AutoClick.Tests
{
    /// <summary>
    /// Collects the lines the user32 stand-in writes to standard error while an action plays.
    /// </summary>
    internal static class StandIn
    {
        [DllImport("libc")]
        private static extern int dup(int fd);

        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);

        [DllImport("libc")]
        private static extern int close(int fd);

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags, int mode);

        private const int O_WRONLY = 1, O_CREAT = 0x40, O_TRUNC = 0x200;

        public static List<string> Capture(Action play)
        {
            string file = Path.GetTempFileName();
            // Redirects descriptor 2 itself, so writes from native code land in the temp file. The
            // duplicate kept in saved puts it back afterwards.
            int saved = dup(2);
            int fd = open(file, O_WRONLY | O_CREAT | O_TRUNC, 0x1B6);
            dup2(fd, 2);
            // Descriptor 2 now refers to the file, so the opened descriptor is no longer needed.
            close(fd);
            try
            {
                play();
            }
            finally
            {
                // Restored in finally, so a throwing action does not leave standard error pointing
                // at the file.
                dup2(saved, 2);
                close(saved);
            }
            // Only lines with the "user32: " prefix are kept, with its 8 characters cut off.
            List<string> lines = File.ReadAllLines(file).Where(l => l.StartsWith("user32: ")).Select(l => l.Substring(8)).ToList();
            File.Delete(file);
            return lines;
        }
    }
}
