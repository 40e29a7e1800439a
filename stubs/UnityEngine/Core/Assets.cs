// Stand-in for the Unity engine: assets. Resources.Load reads the folder EngineHost.ResourcesPath; an AssetBundle is a
// folder whose files are its assets (or that folder zipped into one file / one byte array); TextAsset.
// An asset is found by its path without extension, its file name in any case (bundles also take the bare file name):
//   asked as TextAsset, or asked untyped with any other extension   -> TextAsset of the file's bytes (none: null)
//   .prefab, or a GameObject/component with no file         -> a GameObject built by PrefabReader (file or placeholder)
//   any other asked type (Sprite, Texture2D, AudioClip, Font, Material...), or untyped .png/.jpg/.tga/.psd, .wav/.mp3/
//   .ogg, .ttf/.otf, .mat                                    -> a blank object of that type, named as asked
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] m_Bytes = new byte[0];

        public string text
        {
            get { return Assets.DecodeText(m_Bytes); }
        }

        public byte[] bytes
        {
            get { return m_Bytes; }
        }

        public override string ToString()
        {
            return text;
        }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_Bundle;

        public AssetBundle assetBundle
        {
            get { return m_Bundle; }
        }
    }

    public sealed class Resources
    {
        static AssetStore s_Store;

        static AssetStore Store
        {
            get
            {
                string root = EngineHost.ResourcesPath;
                if (s_Store == null || s_Store.m_Root != root)
                    s_Store = new AssetStore(root, null, "Resources", true);
                return s_Store;
            }
        }

        public static Object Load(string path)
        {
            return Store.Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            return Store.Load(path, systemTypeInstance);
        }

        public static T Load<T>(string path) where T : Object
        {
            return Store.Load(path, typeof(T)) as T;
        }

        /// <summary>
        /// Any path gives a blank object of T named after the file, with no check that such a
        /// built-in resource exists; Unity logs an error and gives null for an unknown one.
        /// </summary>
        public static T GetBuiltinResource<T>(string path) where T : Object
        {
            return (T)Assets.Blank(typeof(T), Path.GetFileNameWithoutExtension(path));
        }

        // Loaded assets stay with whoever holds them; the next Load of a path reads it again.
        public static AsyncOperation UnloadUnusedAssets()
        {
            s_Store = null;
            AsyncOperation op = new AsyncOperation();
            Assets.CompleteNextFrame(op);
            return op;
        }
    }

    public sealed class AssetBundle : Object
    {
        internal AssetStore m_Store;

        public static AssetBundle LoadFromFile(string path)
        {
            AssetStore store = AssetStore.Open(path);
            if (store == null)
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return new AssetBundle { m_Store = store, name = store.Name };
        }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
        {
            AssetBundleCreateRequest r = new AssetBundleCreateRequest();
            AssetStore store = AssetStore.FromZip(binary, "memory");
            if (store == null)
                Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
            else
                r.m_Bundle = new AssetBundle { m_Store = store, name = store.Name };
            Assets.CompleteNextFrame(r);
            return r;
        }

        internal static AssetBundle FromBytes(byte[] binary, string name)
        {
            AssetStore store = AssetStore.FromZip(binary, name);
            return store == null ? null : new AssetBundle { m_Store = store, name = store.Name };
        }

        // The asset named as the bundle, else the first asset.
        public Object mainAsset
        {
            get
            {
                string main = m_Store.Find(m_Store.Name) ?? m_Store.First();
                return main == null ? null : m_Store.Load(main, typeof(Object));
            }
        }

        public Object LoadAsset(string name)
        {
            return m_Store.Load(name, typeof(Object));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return m_Store.Load(name, typeof(T)) as T;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                m_Store.DestroyLoaded();
            m_Destroyed = true;
        }
    }

    internal static class Assets
    {
        internal static bool BuildingAsset;

        internal static string DecodeText(byte[] b)
        {
            if (b == null)
                return "";
            int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(b, skip, b.Length - skip);
        }

        internal static void CompleteNextFrame(AsyncOperation op)
        {
            int frame = Time.frameCount;
            op.m_IsDone = () => Time.frameCount > frame;
        }

        // A blank asset of an engine type (sprite, texture, clip, font...), named as asked.
        internal static Object Blank(Type type, string name)
        {
            if (type.IsAbstract || type == typeof(Object))
                return null;
            Object o = (Object)Cloner.New(type);
            o.name = name;
            return o;
        }

        internal static TextAsset Text(byte[] bytes, string name)
        {
            return new TextAsset { m_Bytes = bytes ?? new byte[0], name = name };
        }
    }

    // The files of a folder (or of a zip archive) as assets.
    internal sealed class AssetStore
    {
        internal readonly string m_Root;
        readonly Dictionary<string, byte[]> m_Zip;
        readonly bool m_Probe;
        readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();
        List<string> m_Files;
        internal readonly string Name;

        internal AssetStore(string root, Dictionary<string, byte[]> zip, string name, bool probe)
        {
            m_Root = root;
            m_Zip = zip;
            Name = name;
            m_Probe = probe;
        }

        internal static AssetStore Open(string path)
        {
            string name = Path.GetFileNameWithoutExtension(path.TrimEnd('/', '\\'));
            if (Directory.Exists(path))
                return new AssetStore(Path.GetFullPath(path), null, name, false);
            if (File.Exists(path))
                return FromZip(File.ReadAllBytes(path), name);
            return null;
        }

        internal static AssetStore FromZip(byte[] data, string name)
        {
            if (data == null || data.Length == 0)
                return null;
            try
            {
                Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
                using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/"))
                            continue;
                        using (Stream s = e.Open())
                        using (MemoryStream ms = new MemoryStream())
                        {
                            s.CopyTo(ms);
                            files[e.FullName.Replace('\\', '/')] = ms.ToArray();
                        }
                    }
                }
                return new AssetStore(null, files, name, false);
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        List<string> Files()
        {
            if (m_Files == null)
            {
                m_Files = new List<string>();
                if (m_Zip != null)
                    m_Files.AddRange(m_Zip.Keys);
                else if (Directory.Exists(m_Root))
                    foreach (string f in Directory.GetFiles(m_Root, "*", SearchOption.AllDirectories))
                        m_Files.Add(Path.GetRelativePath(m_Root, f).Replace('\\', '/'));
                m_Files.Sort(StringComparer.Ordinal);
            }
            return m_Files;
        }

        internal string First()
        {
            return Files().Count > 0 ? Files()[0] : null;
        }

        static string StripExt(string rel)
        {
            string ext = Path.GetExtension(rel);
            return ext.Length > 0 ? rel.Substring(0, rel.Length - ext.Length) : rel;
        }

        // The relative path of the file that holds the asset called name, or null.
        internal string Find(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            name = name.Replace('\\', '/').TrimStart('/');
            if (m_Probe)
            {
                // Resources: "dir/file" names a file dir/file.<ext>, the file's name in any case (as Unity's).
                string full = Path.Combine(m_Root, name);
                string dir = Path.GetDirectoryName(full);
                if (!Directory.Exists(dir))
                    return null;
                string baseName = Path.GetFileName(full);
                string best = null;
                foreach (string f in Directory.GetFiles(dir))
                {
                    if (!string.Equals(Path.GetFileNameWithoutExtension(f), baseName, StringComparison.OrdinalIgnoreCase) || f.EndsWith(".meta"))
                        continue;
                    if (best == null || string.CompareOrdinal(f, best) < 0)
                        best = f;
                }
                return best == null ? null : Path.GetRelativePath(m_Root, best).Replace('\\', '/');
            }
            foreach (string f in Files())
                if (string.Equals(f, name, StringComparison.OrdinalIgnoreCase) || string.Equals(StripExt(f), name, StringComparison.OrdinalIgnoreCase))
                    return f;
            foreach (string f in Files())
            {
                string file = f.Substring(f.LastIndexOf('/') + 1);
                if (string.Equals(file, name, StringComparison.OrdinalIgnoreCase) || string.Equals(StripExt(file), name, StringComparison.OrdinalIgnoreCase))
                    return f;
            }
            return null;
        }

        internal byte[] Read(string rel)
        {
            return m_Zip != null ? m_Zip[rel] : File.ReadAllBytes(Path.Combine(m_Root, rel));
        }

        // What a file holds when the caller does not say: prefabs, media as blank engine objects, the rest text.
        static Type KindOf(string ext)
        {
            switch (ext)
            {
                case ".prefab": return typeof(GameObject);
                case ".png": case ".jpg": case ".jpeg": case ".tga": case ".psd": return typeof(Texture2D);
                case ".wav": case ".mp3": case ".ogg": return typeof(AudioClip);
                case ".ttf": case ".otf": return typeof(Font);
                case ".mat": return typeof(Material);
                default: return typeof(TextAsset);
            }
        }

        internal Object Load(string name, Type type)
        {
            if (type == null)
                type = typeof(Object);
            string file = Find(name);
            string ext = file == null ? "" : Path.GetExtension(file).ToLowerInvariant();
            string assetName = Path.GetFileNameWithoutExtension(file ?? name);
            Type kind = type;
            if (type == typeof(Object))
                kind = file == null ? typeof(GameObject) : KindOf(ext);
            else if (typeof(Component).IsAssignableFrom(type))
                kind = typeof(GameObject);
            string key = (file ?? name).ToLowerInvariant() + "|" + kind.FullName;
            Object cached;
            if (m_Loaded.TryGetValue(key, out cached) && cached != null)
                return Pick(cached, type);

            Object result;
            if (kind == typeof(GameObject))
            {
                result = ext == ".prefab"
                    ? PrefabReader.Build(Assets.DecodeText(Read(file)), assetName)
                    : PrefabReader.Placeholder(assetName, typeof(Component).IsAssignableFrom(type) ? type : null);
            }
            else if (kind == typeof(TextAsset))
                result = file == null ? null : Assets.Text(Read(file), assetName);
            else
                result = Assets.Blank(kind, assetName);
            if (result != null)
                m_Loaded[key] = result;
            return Pick(result, type);
        }

        static Object Pick(Object asset, Type type)
        {
            GameObject go = asset as GameObject;
            if (go != null && typeof(Component).IsAssignableFrom(type))
                return go.GetComponent(type);
            return asset;
        }

        internal void DestroyLoaded()
        {
            foreach (Object o in m_Loaded.Values)
                if (o != null)
                    o.DestroyNow();
            m_Loaded.Clear();
        }
    }
}
