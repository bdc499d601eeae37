// Stand-in for PrinterPlusPlusSDK.dll, the SDK of the Printer++ virtual printer: the members that
// ObtaVel.Processor, Common.SignUtility and Common.SignLibExt use.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace PrinterPlusPlusSDK
{
    // What the host calls with the PostScript spool file of each print job.
    public interface IProcessor
    {
        ProcessResult Process(string key, string psFilename);
    }

    // The result of one job; its callers only create it.
    public class ProcessResult
    {
    }

    public static class IO
    {
        static readonly object sync = new object();

        // Appends a timestamped line to PrinterPlusPlus.log beside this assembly.
        public static void Log(string message)
        {
            string file = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "PrinterPlusPlus.log");
            lock (sync)
            {
                File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
            }
        }
    }

    public static class Shell
    {
        // Runs the program and waits for it; stdOut gets its standard output and the return value
        // is its error output ("" when it wrote none).
        public static string ExecuteShellCommand(string exe, string args, ref string stdOut)
        {
            var psi = new ProcessStartInfo(exe, args);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                var err = p.StandardError.ReadToEndAsync();
                stdOut = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return err.Result;
            }
        }
    }
}
