// Stand-in for Unity's WWW and WWWForm (UnityEngine): a real HTTP POST of the form's fields with .NET's
// HttpClient, whose proxy setting (http_proxy) can point the code's addresses at this machine.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    public class WWW
    {
        readonly Task<HttpResponseMessage> response;
        string failure;
        bool done;

        public WWW(string url, WWWForm form)
        {
            response = new HttpClient { Timeout = TimeSpan.FromSeconds(10) }.PostAsync(url, new FormUrlEncodedContent(form.fields));
        }

        // Null on a 2xx answer, else the answer's status and text, or why there was none.
        public string error
        {
            get
            {
                Wait();
                return failure;
            }
        }

        internal void Wait()
        {
            if (done) return;
            done = true;
            try
            {
                var r = response.Result;
                if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.Content.ReadAsStringAsync().Result;
            }
            catch (Exception e)
            {
                failure = e.GetBaseException().Message;
            }
        }
    }
}
