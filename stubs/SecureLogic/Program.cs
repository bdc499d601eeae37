// Stand-in for SecureLogic.exe, the SecureLogic signing client and its server, run by
// Common.SignUtility.SignSecureLogic with 17 arguments: file, user id, password, left, top, width,
// height, relative, last page, reason, location, contact, image path, image only, timeout,
// primary address, secondary address. Exit code 0 is success; stdout is the reply.
using System;
using System.IO;

namespace SecureLogic
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 17)
            {
                Console.WriteLine("SecureLogic: expected 17 arguments, got " + args.Length);
                return 1;
            }
            if (!File.Exists(args[0]))
            {
                Console.WriteLine("SecureLogic: file not found: " + args[0]);
                return 1;
            }
            if (args[1].Trim().Length == 0)
            {
                Console.WriteLine("SecureLogic: empty user id");
                return 1;
            }
            Console.WriteLine("SecureLogic: " + args[0] + " accepted for user " + args[1] + " by " + args[15]);
            return 0;
        }
    }
}
