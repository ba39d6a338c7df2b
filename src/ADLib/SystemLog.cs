using System;

namespace ADLib
{
    /// <summary>
    /// Debug, error and exception lines on the console, each led by the time of day.
    /// </summary>
    static class SystemLog
    {
        static string Stamp(string text)
        {
            return DateTime.Now.ToString("HH:mm:ss.fff") + " " + text;
        }

        public static void DBGOUT(string text)
        {
            Console.WriteLine(Stamp(text));
        }

        public static void ERROUT(string text)
        {
            Console.Error.WriteLine(Stamp(text));
        }

        public static void ExceptionLog(Exception e)
        {
            ERROUT("[EXCEPTION][" + e.GetType().Name + "][" + e.Message + "]");
        }
    }
}
