// Stand-in for the update server: serves, from a folder, over HTTP on 127.0.0.1, the update
// descriptors and files (GET, HEAD, If-Modified-Since) and WebDAV listings of its folders (PROPFIND).
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    public sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string root;

        /// <summary>Starts serving <paramref name="root"/> at http://127.0.0.1:<paramref name="port"/>/.</summary>
        public Server(int port, string root)
        {
            this.root = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context.Request, context.Response);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.Message);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            Console.WriteLine(request.HttpMethod + " " + request.Url.AbsolutePath);
            string path = Path.GetFullPath(root + Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/'));
            if (!(path + Path.DirectorySeparatorChar).StartsWith(root, StringComparison.Ordinal))
            {
                response.StatusCode = 403;
            }
            else if (request.HttpMethod == "PROPFIND" && (Directory.Exists(path) || File.Exists(path)))
            {
                byte[] body = Encoding.UTF8.GetBytes(List(request, path));
                response.StatusCode = 207;
                response.ContentType = "text/xml; charset=utf-8";
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            else if ((request.HttpMethod == "GET" || request.HttpMethod == "HEAD") && File.Exists(path))
            {
                DateTime modified = LastModified(path);
                response.AddHeader("Last-Modified", modified.ToString("R"));
                DateTime since;
                if (DateTime.TryParse(request.Headers["If-Modified-Since"], null, System.Globalization.DateTimeStyles.AdjustToUniversal, out since) && modified <= since)
                {
                    response.StatusCode = 304;
                    return;
                }
                response.ContentType = "application/octet-stream";
                response.ContentLength64 = new FileInfo(path).Length;
                if (request.HttpMethod == "GET")
                {
                    using (FileStream file = File.OpenRead(path))
                    {
                        file.CopyTo(response.OutputStream);
                    }
                }
            }
            else
            {
                response.StatusCode = 404;
            }
        }

        /// <summary>
        /// A multistatus of the resource itself and, unless the Depth header is 0, of the entries of a
        /// folder. Each href is absolute, with folders ending in '/', as the request names them.
        /// </summary>
        static string List(HttpListenerRequest request, string path)
        {
            string baseUrl = request.Url.GetLeftPart(UriPartial.Authority);
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><D:multistatus xmlns:D=\"DAV:\">");
            bool folder = Directory.Exists(path);
            string self = request.Url.AbsolutePath;
            if (folder && !self.EndsWith("/"))
            {
                self += "/";
            }
            Entry(xml, baseUrl + self, Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar)), folder, path);
            if (folder && request.Headers["Depth"] != "0")
            {
                foreach (string entry in Directory.GetFileSystemEntries(path))
                {
                    bool isFolder = Directory.Exists(entry);
                    string name = Path.GetFileName(entry);
                    Entry(xml, baseUrl + self + Uri.EscapeDataString(name) + (isFolder ? "/" : ""), name, isFolder, entry);
                }
            }
            return xml.Append("</D:multistatus>").ToString();
        }

        static void Entry(StringBuilder xml, string href, string name, bool folder, string path)
        {
            xml.Append("<D:response><D:href>").Append(SecurityElement.Escape(href)).Append("</D:href><D:propstat><D:prop>")
               .Append("<D:displayname>").Append(SecurityElement.Escape(name)).Append("</D:displayname>")
               .Append("<D:iscollection>").Append(folder ? "1" : "0").Append("</D:iscollection>")
               .Append("<D:getlastmodified>").Append(LastModified(path).ToString("R")).Append("</D:getlastmodified>")
               .Append("</D:prop><D:status>HTTP/1.1 200 OK</D:status></D:propstat></D:response>");
        }

        /// <summary>HTTP dates carry whole seconds.</summary>
        static DateTime LastModified(string path)
        {
            DateTime time = Directory.Exists(path) ? Directory.GetLastWriteTimeUtc(path) : File.GetLastWriteTimeUtc(path);
            return new DateTime(time.Ticks - time.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Utc);
        }
    }

    static class Program
    {
        /// <summary>UpdateServer.exe PORT [FOLDER]: serves FOLDER (default: the current one) until stopped.</summary>
        static void Main(string[] args)
        {
            using (new Server(int.Parse(args[0]), args.Length > 1 ? args[1] : "."))
            {
                Console.WriteLine("Serving on http://127.0.0.1:" + args[0] + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
