// Stand-in for the Printer++ virtual printer host: loads ObtaVel.dll from this program's folder,
// creates its PrinterPlusPlusSDK.IProcessor and calls Process(key, psFile) for the PostScript file
// given, as the host does for each print job. Usage: PrinterHost <file.ps> [key]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using PrinterPlusPlusSDK;

namespace PrinterHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: PrinterHost <file.ps> [key]");
                return 1;
            }
            string key = args.Length > 1 ? args[1] : "";
            string file = Path.GetFullPath(args[0]);
            try
            {
                string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                Assembly plugin = Assembly.LoadFrom(Path.Combine(dir, "ObtaVel.dll"));
                Type type = plugin.GetTypes().First(t => typeof(IProcessor).IsAssignableFrom(t) && !t.IsAbstract);
                var processor = (IProcessor)Activator.CreateInstance(type);
                IO.Log("PrinterHost: " + type.FullName + ".Process(\"" + key + "\", \"" + file + "\")");
                ProcessResult result = processor.Process(key, file);
                IO.Log("PrinterHost: returned " + (result == null ? "null" : result.ToString()));
                Console.WriteLine("Process returned " + (result == null ? "null" : result.ToString()));
                return result == null ? 1 : 0;
            }
            catch (Exception ex)
            {
                IO.Log("PrinterHost: failed: " + ex);
                Console.Error.WriteLine("PrinterHost: " + ex.Message);
                return 1;
            }
        }
    }
}
