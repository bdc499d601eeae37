// Stand-in for two outside services, served on one local port: the public notary registry that
// Common.SignUtility.FindLicense queries (a CKAN datastore_search answering from notaries.json
// beside this program) and the NotaryNet upload that SignUtility.SendToNormeVia posts to (the file
// is kept in the folder uploads beside this program). Usage: NotaryServer <port>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace NotaryServer
{
    static class Program
    {
        const string SearchPath = "/api/3/action/datastore_search";
        const string UploadPath = "/PID/action.php";
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        static string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: NotaryServer <port>");
                return 1;
            }
            string prefix = "http://127.0.0.1:" + port + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("NotaryServer: " + prefix.TrimEnd('/') + SearchPath + " and " + prefix.TrimEnd('/') + UploadPath);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                int status = 200;
                JObject answer;
                try
                {
                    string path = ctx.Request.Url.AbsolutePath;
                    if (path == SearchPath && ctx.Request.HttpMethod == "GET")
                    {
                        // Only resource_id and q are read here; CKAN's datastore_search also takes
                        // limit, offset, filters, fields and sort, which this server ignores.
                        answer = Search(ctx.Request.QueryString["resource_id"], ctx.Request.QueryString["q"], ref status);
                    }
                    else if (path == UploadPath && ctx.Request.HttpMethod == "POST")
                    {
                        answer = Upload(ctx.Request, ref status);
                    }
                    else
                    {
                        status = 404;
                        answer = new JObject { ["success"] = false, ["message"] = "Not found: " + ctx.Request.HttpMethod + " " + path };
                    }
                }
                catch (Exception ex)
                {
                    status = 500;
                    answer = new JObject { ["success"] = false, ["message"] = ex.Message };
                }
                Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " -> " + status);
                byte[] body = Encoding.UTF8.GetBytes(answer.ToString());
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        // CKAN datastore_search: the records of the resource in which every word of q is a word of
        // some field (all records when q is empty).
        static JObject Search(string resourceId, string q, ref int status)
        {
            JObject data = JObject.Parse(File.ReadAllText(Path.Combine(dir, "notaries.json")));
            if ((string)data["resource_id"] != resourceId)
            {
                status = 404;
                // CKAN's own error object also carries __type, and its answer a help entry; here
                // the error gives only message.
                return new JObject { ["success"] = false, ["error"] = new JObject { ["message"] = "Not found: Resource \"" + resourceId + "\" was not found." } };
            }
            // CKAN runs q as a PostgreSQL full-text search; here a record matches only when each
            // lowercased term equals a whole word of some field, with no stemming or prefix
            // matching.
            string[] terms = (q ?? "").ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var records = new JArray(data["records"].Where(r =>
            {
                var words = ((JObject)r).Properties().SelectMany(p => Regex.Split(p.Value.ToString().ToLowerInvariant(), @"\W+"));
                return terms.All(t => words.Contains(t));
            }));
            // Every matching record comes back at once, unlike CKAN, which caps records at a
            // default limit of 100 and also returns fields.
            var result = new JObject { ["resource_id"] = resourceId, ["q"] = q, ["records"] = records, ["total"] = records.Count };
            return new JObject { ["success"] = true, ["result"] = result };
        }

        // NotaryNet upload: multipart fields USER, PASS, PATH, ACTION, VERSION, FILE_NAME and the file
        // fileToUpload. Success answers message "success"; a refusal answers 400 with callback_url.
        static JObject Upload(HttpListenerRequest req, ref int status)
        {
            string boundary = Regex.Match(req.ContentType ?? "", "boundary=\"?([^\";]+)").Groups[1].Value;
            string body;
            using (var ms = new MemoryStream())
            {
                req.InputStream.CopyTo(ms);
                body = "\r\n" + Latin1.GetString(ms.ToArray());
            }
            var fields = new System.Collections.Generic.Dictionary<string, string>();
            byte[] file = null;
            foreach (string part in body.Split(new[] { "\r\n--" + boundary }, StringSplitOptions.None).Skip(1))
            {
                int end = part.IndexOf("\r\n\r\n");
                if (part.StartsWith("--") || end < 0)
                {
                    continue;
                }
                string name = Regex.Match(part.Substring(0, end), "name=\"([^\"]*)\"").Groups[1].Value;
                string value = part.Substring(end + 4);
                if (name == "fileToUpload")
                {
                    file = Latin1.GetBytes(value);
                }
                else
                {
                    fields[name] = Encoding.UTF8.GetString(Latin1.GetBytes(value));
                }
            }
            string Field(string key) => fields.TryGetValue(key, out string v) ? v.Trim() : "";
            string fileName = Path.GetFileName(Field("FILE_NAME").Replace('\\', '/'));
            string error = Field("USER").Length == 0 ? "USER is empty" : Field("PASS").Length == 0 ? "PASS is empty"
                : Field("ACTION") != "upload" ? "unknown ACTION '" + Field("ACTION") + "'"
                : file == null || file.Length == 0 ? "fileToUpload is missing" : fileName.Length == 0 ? "FILE_NAME is empty" : null;
            if (error != null)
            {
                status = 400;
                return new JObject { ["message"] = "error", ["data"] = error, ["callback_url"] = req.Url.GetLeftPart(UriPartial.Path) };
            }
            string uploads = Path.Combine(dir, "uploads");
            Directory.CreateDirectory(uploads);
            string stored = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + fileName;
            File.WriteAllBytes(Path.Combine(uploads, stored), file);
            return new JObject { ["message"] = "success", ["data"] = stored };
        }
    }
}
