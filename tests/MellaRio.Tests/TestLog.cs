using System;
using System.IO;
using System.Windows.Forms;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MellaRio.Tests
{
    /// <summary>
    /// The monitoring log files that MonitoringData writes beside the running program.
    /// </summary>
    static class TestLog
    {
        /// <summary>
        /// The path of today's log file, removed first so that the test sees a new file.
        /// </summary>
        public static string Fresh(string startupPath, string folder, string prefix)
        {
            string file = Path.Combine(startupPath, "log", folder, prefix + "_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            return file;
        }

        public static string Fresh(string folder, string prefix)
        {
            return Fresh(Application.StartupPath, folder, prefix);
        }
    }
}
