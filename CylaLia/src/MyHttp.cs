/*
 * Sends JSON requests to the results API and deserializes the JSON reply into the requested type.
 * Both methods build an HttpWebRequest and add the stored bearer token only when it is longer than
 * 50 characters. Both parse the reply with System.Json and pass its text to Json.NET. The async
 * method only issues GET. The sync method sends a POST carrying the serialized body when one is
 * given. Error status codes surface as WebException from the response call, which some callers
 * catch.
 */
using System;
using System.Json;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft;

namespace CylaLia
{
    public class MyHttp
    {
        public async static Task<T> FetchSingleAPIDataAsync<T>(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
            request.ContentType = "application/json";
            request.Method = "GET";
            // A null or shorter token is left off, so the request goes out without authorization.
            if (CurrentUser.Token != null && CurrentUser.Token.Length>50)
                request.Headers.Add("Authorization", "Bearer " + CurrentUser.Token);

            using (WebResponse response = await request.GetResponseAsync())
            {
                using (var stream = response.GetResponseStream())
                {
                    // JsonValue.Load reads synchronously, so it runs on a worker thread. Its
                    // ToString re-serializes the parsed value as text for JsonConvert.
                    return JsonConvert.DeserializeObject<T>((await Task.Run(() => JsonValue.Load(stream))).ToString());
                }
            }

        }
        public static T FetchSingleAPIData<T>(string url, object body = null)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
            request.ContentType = "application/json";
            // A null body gives GET; any other value gives POST.
            request.Method = body == null ? "GET" : "POST";
            if (CurrentUser.Token != null && CurrentUser.Token.Length > 50)
                request.Headers.Add("Authorization", "Bearer " + CurrentUser.Token);
            // The body must be written and its stream closed before GetResponse sends the request.
            if (body != null)
                using (var writer = new StreamWriter(request.GetRequestStream()))
                    writer.Write(JsonConvert.SerializeObject(body));

            using (WebResponse response = request.GetResponse())
            {
                using (var stream = response.GetResponseStream())
                {
                    return JsonConvert.DeserializeObject<T>(JsonValue.Load(stream).ToString());
                }
            }
        }
    }
}
