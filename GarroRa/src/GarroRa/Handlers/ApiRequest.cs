/*
 * All four Get and Post overloads funnel into Send, which builds an HttpWebRequest, writes a JSON
 * body when one is given and returns the answer's text. The typed overloads then parse that text
 * with Json.NET. An invalid URL, an unreachable service and an error status each become a
 * BizException carrying the method and the URL. An instance holds only the token, so it can be
 * reused for successive calls.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SyroRex.Exceptions;

namespace GarroRa.Handlers
{
    /// <summary>
    /// One call to the web service: JSON in and out, the token in the "Token" header of every
    /// request. A failure becomes a BizException that names the request and what the service
    /// answered, or that it could not be reached.
    /// </summary>
    public class ApiRequest
    {
        public const string TokenHeader = "Token";

        /// <summary>
        /// HttpWebRequest applies this to both GetRequestStream and GetResponse, which is 30
        /// seconds each.
        /// </summary>
        private const int TimeoutMilliseconds = 30000;

        private readonly string _token;

        public ApiRequest(string token)
        {
            _token = token;
        }

        public T Get<T>(string url)
        {
            // An answer of JSON null parses to null for reference types, so callers coalesce.
            return JsonConvert.DeserializeObject<T>(Send("GET", url, null));
        }

        /// <summary>The answer is not read.</summary>
        public void Get(string url)
        {
            Send("GET", url, null);
        }

        public T Post<T>(string url, object body)
        {
            return JsonConvert.DeserializeObject<T>(Send("POST", url, body));
        }

        public void Post(string url, object body)
        {
            Send("POST", url, body);
        }

        private string Send(string method, string url, object body)
        {
            HttpWebRequest request;
            try
            {
                // WebRequest.Create throws UriFormatException for a malformed address, such as a
                // relative one.
                request = (HttpWebRequest)WebRequest.Create(url);
            }
            catch (UriFormatException)
            {
                throw new BizException($"网络服务地址无效（{method} {url}），请检查设置 SiteUrl");
            }
            request.Method = method;
            request.Accept = "application/json";
            request.Timeout = TimeoutMilliseconds;
            // A null token is sent as an empty header value.
            request.Headers[TokenHeader] = _token ?? "";
            try
            {
                // GETs always pass a null body, so they carry neither content nor ContentType.
                if (body != null)
                {
                    var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                    request.ContentType = "application/json; charset=utf-8";
                    // This is the byte count, not the character count: each CJK character takes 3
                    // bytes in UTF-8, so a two-character name adds 6.
                    request.ContentLength = bytes.Length;
                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                // A non-2xx status makes GetResponse throw a WebException, which the catch below
                // handles.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return ReadText(response);
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;
                // Response is null when no answer arrived at all, for example after a failed
                // connect or a timeout.
                if (response == null)
                {
                    throw new BizException($"无法连接网络服务（{method} {url}）：{ex.Message}");
                }
                // Disposing the error response still happens even though the throw leaves the
                // block.
                using (response)
                {
                    throw new BizException($"网络服务请求失败（{method} {url}）：{(int)response.StatusCode} {ReadMessage(response)}");
                }
            }
        }

        private static string ReadText(HttpWebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>The service's {"Message": …}, or the status text when the answer has none.</summary>
        private static string ReadMessage(HttpWebResponse response)
        {
            try
            {
                // An answer of {"Message":"x"} gives "x". A non-JSON body, such as an HTML error
                // page, makes the parse throw a JsonException, and the method falls back to the
                // status text.
                var message = (string)JObject.Parse(ReadText(response))["Message"];
                if (!string.IsNullOrEmpty(message))
                {
                    return message;
                }
            }
            catch (JsonException)
            {
            }
            // This is reached both when the message is empty or missing and when the body is not a
            // JSON object.
            return response.StatusDescription;
        }
    }
}
