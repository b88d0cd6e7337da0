// Stand-in for the vendor's web service (not to be had here), written for this program.
// Three kinds of address, each checking the token against the users' tokens (401 otherwise):
//   /clientApi/<area>/<Action>   JSON in and out, the token in the "Token" header (ClientApi.cs);
//   /files/<id>                  GET downloads, PUT replaces a cell file; the token in the header or ?token=;
//   /pages/<token>/...           the small HTML pages the program shows (Pages.cs).
// A failure answers its status with {"Message": "..."}.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiServer
{
    /// <summary>A failure answered with its HTTP status and message.</summary>
    public class ApiError : Exception
    {
        public ApiError(int status, string message) : base(message)
        {
            Status = status;
        }

        public int Status { get; private set; }
    }

    /// <summary>One request, its user known.</summary>
    public class ApiCall
    {
        public HttpListenerRequest Request { get; set; }

        public UserRecord User { get; set; }

        public string Token { get; set; }

        /// <summary>This server's address, e.g. "http://127.0.0.1:18080", for the addresses it hands out.</summary>
        public string SiteUrl { get; set; }

        public NameValueCollection Query
        {
            get { return Request.QueryString; }
        }

        public long QueryLong(string name)
        {
            long value;
            if (!long.TryParse(Query[name], out value))
            {
                throw new ApiError(400, "缺少参数 " + name);
            }
            return value;
        }

        /// <summary>The JSON body; an empty body is an empty object.</summary>
        public JObject ReadBody()
        {
            using (var reader = new StreamReader(Request.InputStream, Encoding.UTF8))
            {
                var text = reader.ReadToEnd();
                return string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
            }
        }

        public byte[] ReadBytes()
        {
            using (var memory = new MemoryStream())
            {
                Request.InputStream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        public string FileUrl(long fileId)
        {
            return SiteUrl + "/files/" + fileId + "?token=" + Uri.EscapeDataString(Token);
        }

        public string PageUrl(long projectId, string page)
        {
            return SiteUrl + "/pages/" + Uri.EscapeDataString(Token) + "/projects/" + projectId + "/" + page;
        }
    }

    public class Server
    {
        private readonly Store _store;
        private readonly ClientApi _clientApi;
        private readonly Pages _pages;

        public Server(Store store)
        {
            _store = store;
            _clientApi = new ClientApi(store);
            _pages = new Pages(store);
        }

        public void Run(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("ApiServer listening on http://127.0.0.1:" + port + "/ with data in " + _store.Folder);
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(state => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var status = 200;
            try
            {
                var path = request.Url.AbsolutePath;
                var parts = path.Trim('/').Split('/');
                var call = new ApiCall { Request = request, SiteUrl = request.Url.GetLeftPart(UriPartial.Authority) };
                if (parts.Length == 3 && parts[0] == "clientApi")
                {
                    Authorize(call, request.Headers["Token"]);
                    WriteJson(context.Response, 200, _clientApi.Handle(parts[1] + "/" + parts[2], call));
                }
                else if (parts.Length == 2 && parts[0] == "files")
                {
                    Authorize(call, request.Headers["Token"] ?? request.QueryString["token"]);
                    HandleFile(context, call, ParseId(parts[1]));
                }
                else if (parts.Length == 2 && parts[0] == "uploads" && request.HttpMethod == "PUT")
                {
                    // Cloud storage checks the upload's own authorization, not the user's token.
                    WriteJson(context.Response, 200, _clientApi.PutUpload(parts[1], request.Headers["Authorization"], call.ReadBytes()));
                }
                else if (parts.Length >= 2 && parts[0] == "pages")
                {
                    Authorize(call, Uri.UnescapeDataString(parts[1]));
                    WriteText(context.Response, 200, "text/html", _pages.Handle(string.Join("/", parts.Skip(2)), call));
                }
                else
                {
                    throw new ApiError(404, "没有这个地址：" + path);
                }
            }
            catch (Exception error)
            {
                var apiError = error as ApiError;
                status = apiError != null ? apiError.Status : (error is JsonException ? 400 : 500);
                TryWriteJson(context.Response, status, new { Message = error.Message });
            }
            Console.WriteLine("{0:HH:mm:ss} {1} {2} {3}", DateTime.Now, request.HttpMethod, request.Url.PathAndQuery, status);
        }

        private void Authorize(ApiCall call, string token)
        {
            var user = string.IsNullOrEmpty(token) ? null : _store.Read(data => data.Users.FirstOrDefault(u => u.Token == token));
            if (user == null)
            {
                throw new ApiError(401, "令牌无效，请重新登录");
            }
            call.User = user;
            call.Token = token;
        }

        private void HandleFile(HttpListenerContext context, ApiCall call, long id)
        {
            if (call.Request.HttpMethod == "PUT")
            {
                // Uploads replace files the service gave out; new files get their ids from the service.
                if (!_store.FileExists(id))
                {
                    throw new ApiError(404, "文件不存在：" + id);
                }
                var content = call.ReadBytes();
                if (content.Length == 0)
                {
                    throw new ApiError(400, "文件内容为空");
                }
                _store.WriteFile(id, content);
                WriteJson(context.Response, 200, new { Id = id, Length = content.Length });
                return;
            }
            var bytes = _store.ReadFile(id);
            if (bytes == null)
            {
                throw new ApiError(404, "文件不存在：" + id);
            }
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public static long ParseId(string text)
        {
            long id;
            if (!long.TryParse(text, out id))
            {
                throw new ApiError(404, "没有这个编号：" + text);
            }
            return id;
        }

        private static void WriteJson(HttpListenerResponse response, int status, object value)
        {
            WriteText(response, status, "application/json", JsonConvert.SerializeObject(value));
        }

        private static void TryWriteJson(HttpListenerResponse response, int status, object value)
        {
            try
            {
                WriteJson(response, status, value);
            }
            catch (Exception)
            {
                // The client went away; nothing to answer.
            }
        }

        private static void WriteText(HttpListenerResponse response, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType + "; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
