// Stand-in for UnityEngine.Networking: this machine has no network, so a request reads a local
// file path or file:// address. It finishes at once; a handler added to completed then runs at
// once, as Unity runs one added after completion.
using System;
using System.IO;

namespace UnityEngine.Networking
{
    public class AsyncOperation
    {
        public event Action<AsyncOperation> completed { add { value(this); } remove { } }
    }

    public class DownloadHandler
    {
        public byte[] data;
        public string text { get { return data == null ? null : System.Text.Encoding.UTF8.GetString(data); } }
    }

    public class UnityWebRequest : IDisposable
    {
        public string url;
        public string error;
        public DownloadHandler downloadHandler = new DownloadHandler();

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri }; }

        public AsyncOperation SendWebRequest()
        {
            var file = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
            if (File.Exists(file)) downloadHandler.data = File.ReadAllBytes(file);
            else error = "Cannot read " + url;
            return new AsyncOperation();
        }

        public void Dispose() { }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) { return UnityWebRequest.Get(uri); }
    }

    public static class DownloadHandlerTexture
    {
        /// <summary>No image is decoded: the texture is named after the file it was read from.</summary>
        public static Texture2D GetContent(UnityWebRequest www)
        {
            return www.error == null ? new Texture2D { name = Path.GetFileName(www.url) } : null;
        }
    }
}
