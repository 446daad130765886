// Stand-in for the Unity engine's UI components, UnityEvent and UnityWebRequest (a real HTTP GET).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action listeners;

        public void AddListener(Action listener) => listeners += listener;

        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        private static HttpClient client = new HttpClient();

        private string url;
        private Task<HttpResponseMessage> response;

        public static UnityWebRequest Get(string url) => new UnityWebRequest { url = url };

        public AsyncOperation SendWebRequest()
        {
            response = client.GetAsync(url);
            Task read = response.ContinueWith(r => downloadHandler.text = r.Result.Content.ReadAsStringAsync().Result, TaskContinuationOptions.OnlyOnRanToCompletion);
            return new AsyncOperation { done = () => response.IsFaulted || response.IsCanceled || read.IsCompleted };
        }

        public bool isNetworkError => !response.IsCompletedSuccessfully;

        public bool isHttpError => !isNetworkError && !response.Result.IsSuccessStatusCode;

        public string error => isNetworkError ? response.Exception?.GetBaseException().Message ?? "Request cancelled" : isHttpError ? response.Result.ReasonPhrase : null;

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public void Dispose()
        {
            if (response?.IsCompletedSuccessfully == true)
            {
                response.Result.Dispose();
            }
        }
    }

    public class DownloadHandler
    {
        public string text;
    }
}
