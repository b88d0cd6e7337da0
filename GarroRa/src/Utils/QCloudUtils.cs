using System.Net;

namespace GarroRa.Utils
{
    /// <summary>Uploads to the cloud storage target a GetTempFileUploadInfoCommand handed out.</summary>
    public static class QCloudUtils
    {
        /// <summary>HTTP PUT of the bytes with the target's Authorization header; a refusal throws WebException.</summary>
        public static void Put(string putUrl, string authorization, byte[] data)
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.Authorization] = authorization;
                client.UploadData(putUrl, "PUT", data);
            }
        }
    }
}
