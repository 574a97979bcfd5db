// Stand-in for UnityEngine's WWW (Unity can't run here): a real HTTP GET (System.Net.Http) run in the
// background; isDone turns true once the answer (or the failure) is in. Also UnityEngine.Networking,
// which src/LevelBlock*.cs import without using anything from it.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient();

        volatile bool done;
        string body = "";
        string failure;

        public WWW(string url)
        {
            Task.Run(() => Get(url));
        }

        async Task Get(string url)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    body = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        failure = string.Format("{0} {1}", (int)response.StatusCode, response.ReasonPhrase);
                    }
                }
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
            done = true;
        }

        public bool isDone { get { return done; } }

        // Null until done and while the request succeeded.
        public string error { get { return done ? failure : null; } }

        public string text { get { return done ? body : ""; } }

        public override bool keepWaiting { get { return !done; } }
    }
}

namespace UnityEngine.Networking
{
    static class NamespaceMarker
    {
    }
}
