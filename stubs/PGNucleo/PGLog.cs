// Stand-in for the host's UI framework (PGNucleo): the log. Lines go to the standard error stream.
using System;

namespace PGNucleo
{
    public static class PGLog
    {
        public static void LogInfoDebug(string mensaje)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " INFO " + mensaje);
        }

        public static void LogError(string mensaje, Exception ex)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " ERROR " + mensaje + ": " + ex);
        }
    }
}
