// Stand-in for the results web API, a server that cannot be had here: an HttpListener on 127.0.0.1
// answering the URLs that the app builds, with JSON computed from the files in data/.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace ResultsApi
{
    /// <summary>
    /// Serves the app's results API from JSON files in data/. Requests are answered on a background
    /// loop, and an exception in Answer becomes a 500 carrying its message. Announcements are
    /// filtered to ids above AnnouceId, and documents by type and roll number; file addresses are
    /// wrapped in the viewer URL, except for tabulations. A token is the SHA-256 of user id and
    /// password. GenerateToken returns it for a matching POSTed pair, and ExtraPDF gives a file's
    /// address only when the Bearer header carries it. Files under /files/ are sent as PDF, and
    /// unknown paths give 404.
    /// </summary>
    public static class Server
    {
        static void Main(string[] args)
        {
            int port = args.Contains("--port") ? int.Parse(args[Array.IndexOf(args, "--port") + 1]) : 5080;
            Start(port, Path.Combine(AppContext.BaseDirectory, "data"));
            Console.WriteLine($"ResultsApi listening on http://127.0.0.1:{port}/api/");
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port, string dataDir)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    try { Answer(context, dataDir); }
                    catch (Exception e) { Send(context.Response, 500, JsonValue.Create(e.Message)); }
                }
            });
            return listener;
        }

        /// <summary>The token for a student: 64 hex characters derived from the user id and password.</summary>
        static string TokenFor(JsonNode student) =>
            Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes($"{student["UserId"]}:{student["Password"]}")));

        static JsonArray Load(string dataDir, string name) => JsonNode.Parse(File.ReadAllText(Path.Combine(dataDir, name))).AsArray();

        static JsonNode Copy(JsonNode node) => JsonNode.Parse(node.ToJsonString());

        static void Answer(HttpListenerContext context, string dataDir)
        {
            var request = context.Request;
            var query = request.QueryString;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            var site = $"http://{request.Url.Authority}/";
            // Documents are handed out wrapped in the online viewer's address, as the app expects.
            string Viewer(string file) => "http://docs.google.com/gview?url=" + site + "files/" + file + "&embedded=true";
            var students = Load(dataDir, "students.json");
            JsonNode Student(string rollNo) => students.FirstOrDefault(s => (string)s["UserId"] == rollNo);

            if (path == "/api/Annoucements/GetAnnouce")
            {
                int after = int.Parse(query["AnnouceId"] ?? "0");
                var list = new JsonArray();
                foreach (var a in Load(dataDir, "announcements.json").Where(a => (int)a["DLI_ID"] > after))
                {
                    var row = Copy(a);
                    row["DLI_FilePath"] = Viewer((string)a["File"]);
                    list.Add(row);
                }
                Send(context.Response, 200, list);
            }
            else if (path == "/api/Annoucements/GetTabu")
            {
                var list = new JsonArray();
                foreach (var d in Load(dataDir, "documents.json").Where(d => (string)d["DocType"] == query["Type"] && (string)d["RollNo"] == query["RollNo"]))
                {
                    var row = Copy(d);
                    // Tabulation files are only named here; their address comes from ExtraPDF.
                    row["OLR_FileName"] = (string)d["DocType"] == "TABU" ? (string)d["File"] : Viewer((string)d["File"]);
                    list.Add(row);
                }
                Send(context.Response, 200, list);
            }
            else if (path == "/api/Annoucements/ExtraPDF")
            {
                var student = Student(query["RollNo"]);
                var document = Load(dataDir, "documents.json").FirstOrDefault(d => (string)d["RollNo"] == query["RollNo"] && (string)d["File"] == query["PDFLink"]);
                if (student == null || request.Headers["Authorization"] != "Bearer " + TokenFor(student))
                    Send(context.Response, 401, JsonValue.Create("Authorization has been denied for this request."));
                else if (document == null)
                    Send(context.Response, 404, JsonValue.Create("No such document."));
                else
                    Send(context.Response, 200, JsonValue.Create(site + "files/" + (string)document["File"]));
            }
            else if (path == "/api/MyAuth/GenerateToken" && request.HttpMethod == "POST")
            {
                // The credentials come in the JSON body, never in the address.
                var credentials = JsonNode.Parse(new StreamReader(request.InputStream).ReadToEnd());
                var student = Student((string)credentials["UserId"]);
                if (student == null || (string)student["Password"] != (string)credentials["Password"])
                    Send(context.Response, 401, JsonValue.Create("Invalid user id or password."));
                else
                    Send(context.Response, 200, new JsonObject { ["token"] = TokenFor(student) });
            }
            else if (path == "/api/Annoucements/GetStudentProfileMobile")
            {
                var student = Student(query["RollNo"]);
                Send(context.Response, student == null ? 404 : 200, student == null ? JsonValue.Create("No such student.") : Copy(student["Profile"]));
            }
            else if (path.StartsWith("/files/") && File.Exists(Path.Combine(dataDir, "files", Path.GetFileName(Uri.UnescapeDataString(path)))))
            {
                var bytes = File.ReadAllBytes(Path.Combine(dataDir, "files", Path.GetFileName(Uri.UnescapeDataString(path))));
                context.Response.ContentType = "application/pdf";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            else
                Send(context.Response, 404, JsonValue.Create("Not found."));
        }

        static void Send(HttpListenerResponse response, int status, JsonNode body)
        {
            var bytes = Encoding.UTF8.GetBytes(body.ToJsonString());
            response.StatusCode = status;
            response.ContentType = "application/json";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
