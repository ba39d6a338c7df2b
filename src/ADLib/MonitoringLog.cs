using System;
using System.IO;

namespace ADLib
{
    /// <summary>
    /// One daily text log: Path + PrefixFileName + "_yyyyMMdd.txt", HeaderText as the first line
    /// of a new file, then one line a Print, led by the time of day.
    /// </summary>
    class MonitoringLog
    {
        string  m_sPath             = "";
        string  m_sPrefixFileName   = "";
        string  m_sHeaderText       = "TIME";

        public string Path
        {
            get { return m_sPath; }
            set { m_sPath = value; }
        }

        public string PrefixFileName
        {
            get { return m_sPrefixFileName; }
            set { m_sPrefixFileName = value; }
        }

        public string HeaderText
        {
            get { return m_sHeaderText; }
            set { m_sHeaderText = value; }
        }

        public void Print(string text)
        {
            DateTime now = DateTime.Now;
            string file = m_sPath + m_sPrefixFileName + "_" + now.ToString("yyyyMMdd") + ".txt";

            Directory.CreateDirectory(m_sPath);

            string line = now.ToString("HH:mm:ss.fff") + text + Environment.NewLine;

            if (File.Exists(file) == false)
            {
                line = m_sHeaderText + Environment.NewLine + line;
            }
            File.AppendAllText(file, line);
        }
    }
}
