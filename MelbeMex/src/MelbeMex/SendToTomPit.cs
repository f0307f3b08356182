/*
 * Turns the element list into a JSON object whose ELEMENTS member holds the serialized array, and
 * writes it to a per-order file in the TomPit folder under VellavikPath. Except on a developer PC,
 * it then posts the same text with a bearer token and reports the service's answer in a message
 * box. The local file is written before any network call, so it exists even when the post fails.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;   
using System.Windows.Forms;

namespace MelbeMex
{
    public static class SendToTomPit
    {
        /// <summary>
        /// Serialises the elements, saves a copy under VellavikPath\TomPit, and unless this is a
        /// developer PC posts it and shows the result in a message box.
        /// </summary>
        public async static Task Send(object data, string orKey)
        {
            try
            {
                JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
                // Raised to the maximum so that a large order does not exceed the serializer's
                // default length limit, which would throw.
                javaScriptSerializer.MaxJsonLength = Int32.MaxValue;


                var jsonData = javaScriptSerializer.Serialize(data);
                jsonData = "{ ELEMENTS : " + jsonData + " }";


                //lokalna shranitev JSON
                string path = Path.Combine(Global.Params.VellavikPath, "TomPit");
                Directory.CreateDirectory(path);
                // The file is named after the order key, so sending the same order again
                // overwrites the earlier file.
                File.WriteAllText(Path.Combine(path, orKey + ".json"), jsonData);


                if (!Global.DeveloperPC)
                {
                    using (var client = new HttpClient())
                    using (var request = new HttpRequestMessage(HttpMethod.Post, "https://integration.example/rest/Integration/Interface/PostOrder"))
                    {
                        // This sets a process-wide flag, not one tied to this client. It must run
                        // before SendAsync so that TLS 1.1 and 1.2 handshakes are allowed.
                        System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

                        request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", "<API_TOKEN>");
                        request.Method = HttpMethod.Post;

                        request.Content = new StringContent(jsonData, Encoding.UTF8, "application/json");
                        HttpResponseMessage response = await client.SendAsync(request);
                        var s = await response.Content.ReadAsStringAsync();

                        // The raw text is checked first because such a reply does not have the
                        // JSON shape that ResultTomPit expects.
                        if (s.Contains("Service Unavailable"))
                        {
                            MessageBox.Show(s, "Napaka", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            ResultTomPit result = javaScriptSerializer.Deserialize<ResultTomPit>(s);
                            // Status E shows the service's message, S confirms success, and any
                            // other status shows nothing.
                            if (result.Status == "E")
                            {
                                MessageBox.Show(result.Message, "Napaka", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (result.Status == "S")
                            {
                                MessageBox.Show("Prenos v TomPit uspešen.", "Obvestilo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
            catch (SystemException se)
            {
                // Only SystemException types are caught here; other exceptions fault the returned
                // Task.
                MessageBox.Show(se.Message.ToString(), "Napaka", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        class ResultTomPit
        {
            public string Status { get; set; }
            public string Document { get; set; }
            public string Message { get; set; }
        }
    }
}
