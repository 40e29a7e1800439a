// Stand-in for the Unity engine: WWW over HTTP(S) (HttpClient) and files ("file://" URLs or plain paths), and WWWForm.
// The request runs in the background from the constructor; a coroutine yielding the WWW resumes once it is done.
// A URL naming a folder loads as that folder's asset bundle (assetBundle); otherwise assetBundle reads the bytes as a
// zipped bundle folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }
    }

    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();

        readonly Task m_Task;
        readonly string m_Url;
        byte[] m_Bytes = new byte[0];
        string m_Error;
        string m_Folder;
        AssetBundle m_Bundle;
        Texture2D m_Texture;

        public WWW(string url) : this(url, (WWWForm)null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            m_Url = url;
            m_Task = Task.Run(() => Fetch(url, form));
        }

        /// <summary>
        /// The version argument is ignored and nothing is cached, so each call starts a fresh
        /// request, where Unity would reuse a bundle already cached under the same version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url);
        }

        // A local path for file:// URLs and plain paths, null for network URLs.
        static string LocalPath(string url)
        {
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                string p = Uri.UnescapeDataString(url.Substring(5));
                int i = 0;
                while (i < p.Length && p[i] == '/')
                    i++;
                p = p.Substring(i);
                return Path.IsPathRooted(p) ? p : "/" + p;
            }
            return url.Contains("://") ? null : url;
        }

        void Fetch(string url, WWWForm form)
        {
            try
            {
                string path = LocalPath(url);
                if (path != null)
                {
                    if (Directory.Exists(path))
                        m_Folder = path;
                    else if (File.Exists(path))
                        m_Bytes = File.ReadAllBytes(path);
                    else
                        m_Error = "Couldn't open file " + path;
                    return;
                }
                HttpResponseMessage response = form == null
                    ? s_Http.GetAsync(url).GetAwaiter().GetResult()
                    : s_Http.PostAsync(url, new FormUrlEncodedContent(form.m_Fields)).GetAwaiter().GetResult();
                m_Bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                    m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                m_Error = (e.InnerException ?? e).Message;
                if (string.IsNullOrEmpty(m_Error))
                    m_Error = "request failed";
            }
        }

        public bool isDone
        {
            get { return m_Task.IsCompleted; }
        }

        public override bool keepWaiting
        {
            get { return !m_Task.IsCompleted; }
        }

        /// <summary>
        /// Only ever 0 or 1 here, while Unity reports fractional progress as a download runs.
        /// </summary>
        public float progress
        {
            get { return isDone ? 1f : 0f; }
        }

        public string error
        {
            get { return isDone ? m_Error : null; }
        }

        public byte[] bytes
        {
            get { return isDone ? m_Bytes : new byte[0]; }
        }

        public int bytesDownloaded
        {
            // Stays 0 until the request has finished, whereas Unity counts bytes as they arrive.
            get { return bytes.Length; }
        }

        public string text
        {
            get { return isDone ? Assets.DecodeText(m_Bytes) : ""; }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (!isDone || m_Error != null)
                    return null;
                if (m_Bundle == null)
                    m_Bundle = m_Folder != null ? AssetBundle.LoadFromFile(m_Folder) : AssetBundle.FromBytes(m_Bytes, Path.GetFileNameWithoutExtension(m_Url));
                return m_Bundle;
            }
        }

        // Image data is not decoded: a blank texture named after the URL.
        public Texture2D texture
        {
            get
            {
                if (m_Texture == null)
                    m_Texture = (Texture2D)Assets.Blank(typeof(Texture2D), Path.GetFileNameWithoutExtension(m_Url));
                return m_Texture;
            }
        }

        /// <summary>
        /// Empty here, so an unfinished request keeps running, whereas Unity's Dispose cancels a
        /// download still in progress.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
