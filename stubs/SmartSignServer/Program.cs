// Stand-in for the SmartSign signing server (a remote service, not rebuilt) that the
// SmartSignClientDLL.dll stand-in (stubs/native/smartsign-client.c) talks to.
// Usage: SmartSignServer PORT CHANNEL=FILE.p12[:PASSWORD]...
// Listens on 127.0.0.1:PORT, one request per connection:
//   "CHECK\n"                           -> "OK 0\n"
//   "SIGN <length> <channel>\n" <bytes> -> "OK <length>\n" <the document signed>: an invisible
//                                          signature (the client sends no appearance) made through
//                                          the SignLib stand-in with the channel's certificate and
//                                          key; the empty channel (the client's default) is the
//                                          first CHANNEL. "ERR unknown channel <channel>\n" for
//                                          another channel, "ERR <reason>\n" when signing fails.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using SignLib.Pdf;

namespace SmartSignServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: SmartSignServer PORT CHANNEL=FILE.p12[:PASSWORD]...");
                return 2;
            }
            var channels = new Dictionary<string, X509Certificate2>();
            string first = null;
            for (int i = 1; i < args.Length; i++)
            {
                string[] nameFile = args[i].Split(new[] { '=' }, 2);
                string[] filePassword = nameFile[nameFile.Length - 1].Split(new[] { ':' }, 2);
                channels[nameFile[0]] = new X509Certificate2(filePassword[0], filePassword.Length > 1 ? filePassword[1] : "");
                first = first ?? nameFile[0];
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SmartSignServer: listening on 127.0.0.1:" + port + ", channels " + string.Join(", ", channels.Keys));
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    string reply;
                    byte[] body = new byte[0];
                    string[] request = ReadLine(stream).Split(new[] { ' ' }, 3);
                    int length;
                    if (request[0] == "CHECK")
                    {
                        reply = "OK 0";
                    }
                    else if (request[0] == "SIGN" && request.Length == 3 && int.TryParse(request[1], out length))
                    {
                        byte[] doc = new BinaryReader(stream).ReadBytes(length);
                        string channel = request[2].Length == 0 ? first : request[2];
                        X509Certificate2 cert;
                        if (!channels.TryGetValue(channel, out cert))
                        {
                            reply = "ERR unknown channel " + request[2];
                        }
                        else
                        {
                            try
                            {
                                PdfSignature signature = new PdfSignature("");
                                signature.LoadPdfDocument(doc);
                                signature.DigitalSignatureCertificate = cert;
                                body = signature.ApplyDigitalSignature();
                                reply = "OK " + body.Length;
                            }
                            catch (Exception ex)
                            {
                                reply = "ERR " + ex.Message.Replace('\n', ' ');
                            }
                        }
                        Console.Error.WriteLine("SmartSignServer: channel '" + request[2] + "', " + length + " bytes: " + reply);
                    }
                    else
                    {
                        reply = "ERR bad request";
                    }
                    byte[] head = Encoding.UTF8.GetBytes(reply + "\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }

        /// <summary>The request line, read byte by byte so that the document after it stays in the stream.</summary>
        static string ReadLine(Stream stream)
        {
            var line = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                line.Add((byte)b);
            }
            return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
        }
    }
}
