// Stand-in for Unity's engine part WWW/WWWForm/UnityWebRequest (plain, nothing drawn): no web server of the project's can
// be had, so a URL is answered from the file <WebDataFolder>/<host>/<path> (query string dropped; POST the same), else
// fails with a network error as a machine with no route would. Replies arrive one frame later.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    internal static class WebData
    {
        internal const string NoRoute = "Cannot resolve destination host";

        // The file's bytes, or null (error set).
        internal static byte[] Answer(string method, string url, out string error)
        {
            UnityStandIn.Player.Log("web", method + " " + url);
            error = NoRoute;
            string folder = UnityStandIn.Player.WebDataFolder;
            Uri uri;
            if (string.IsNullOrEmpty(folder) || url == null || !Uri.TryCreate(url, UriKind.Absolute, out uri) || string.IsNullOrEmpty(uri.Host)) return null;
            string path = Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/');
            if (path.Length == 0 || path.Contains("..")) return null;
            string file = Path.Combine(folder, uri.Host, path.Replace('/', Path.DirectorySeparatorChar));
            if (!File.Exists(file)) return null;
            error = null;
            return File.ReadAllBytes(file);
        }
    }

    // The form's fields are not sent anywhere (the stand-in server answers by URL only).
    public class WWWForm
    {
        /// <summary>
        /// Does nothing in this stub; Unity adds the field to the form data it sends.
        /// </summary>
        public void AddField(string fieldName, string value) { }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly string m_Url;
        byte[] m_Bytes;
        string m_Error;
        bool m_Done;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            string error;
            // The body and headers are never sent here, and postData only picks POST over GET.
            byte[] bytes = WebData.Answer(postData == null ? "GET" : "POST", url, out error);
            Engine.Defer(() => { m_Bytes = bytes; m_Error = error; m_Done = true; });
        }

        public override bool keepWaiting { get { return !m_Done; } }
        public string error { get { return m_Done ? m_Error : null; } }
        public string text { get { return m_Bytes == null ? "" : Encoding.UTF8.GetString(m_Bytes); } }

        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(2, 2);
                if (m_Bytes != null) tex.LoadImage(m_Bytes);
                return tex;
            }
        }

        public void LoadImageIntoTexture(Texture2D texture) { if (m_Bytes != null) texture.LoadImage(m_Bytes); }

        public AudioClip GetAudioClipCompressed()
        {
            // An empty clip named after the URL's last segment, whereas Unity builds the clip from
            // the downloaded audio.
            AudioClip clip = new AudioClip();
            clip.name = m_Url == null ? "" : m_Url.Substring(m_Url.LastIndexOf('/') + 1);
            return clip;
        }

        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] m_Data;
        public string text { get { return m_Data == null ? "" : Encoding.UTF8.GetString(m_Data); } }
        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        readonly string m_Method;
        readonly DownloadHandler m_Handler = new DownloadHandler();
        string m_Error;
        bool m_Done;

        UnityWebRequest(string url, string method) { this.url = url; m_Method = method; }

        public string url { get; set; }
        public DownloadHandler downloadHandler { get { return m_Handler; } }
        public bool isNetworkError { get { return m_Done && m_Error != null; } }
        /// <summary>
        /// Always false in this stub; Unity sets it when the server answers with an HTTP error
        /// status code.
        /// </summary>
        public bool isHttpError { get { return false; } }

        /// <summary>
        /// formData is ignored here, unlike Unity, which sends the form's fields as the request
        /// body.
        /// </summary>
        public static UnityWebRequest Post(string uri, WWWForm formData) { return new UnityWebRequest(uri, "POST"); }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
            string err;
            byte[] bytes = WebData.Answer(m_Method, url, out err);
            Engine.Defer(() => { m_Handler.m_Data = bytes; m_Error = err; m_Done = true; op.SetDone(); });
            return op;
        }

        public void Dispose() { }
    }
}
