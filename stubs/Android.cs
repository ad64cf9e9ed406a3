// Stand-ins for the Android side and for asset bundles. The Java activity (ads, customer service,
// more games, quit) is not rebuilt: each Call prints one line, and no ad answers by itself.
// A bundle file is plain text, one asset name a line; the manifest bundle lists the asset
// AssetBundleManifest and, a line each, "bundle: dependency dependency" for every bundle with dependencies.
// As in Unity, a bundle that is still loaded can't be loaded again until it is unloaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string ClassName;
        public AndroidJavaObject(string className) => ClassName = className;
        public void Call(string methodName, params object[] args) => Debug.Output($"Java: {ClassName}.{methodName}({string.Join(", ", args)})");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        /// <summary>
        /// Unity reads the Java static field; this stub returns a new object named after it.
        /// </summary>
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(ClassName + "." + fieldName);
    }

    public class AssetBundle : Object
    {
        private string[] Lines;
        internal static readonly HashSet<string> Loaded = new HashSet<string>();

        internal static AssetBundle Parse(string name, string text)
        {
            if (Loaded.Add(name)) return new AssetBundle { name = name, Lines = text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries) };
            Debug.LogError($"The AssetBundle '{name}' can't be loaded because another AssetBundle with the same files is already loaded.");
            return null;
        }

        public void Unload(bool unloadAllLoadedObjects) => Loaded.Remove(name);

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            var bundle = Parse(Path.GetFileName(path), File.ReadAllText(path));
            if (bundle != null) Debug.Output("AssetBundle loaded: " + path);
            return bundle;
        }

        /// <summary>
        /// Unity loads over later frames; this stub loads before returning and is already done.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => new AssetBundleCreateRequest { assetBundle = LoadFromFile(path), isDone = true };

        public Object[] LoadAllAssets() => Lines.Where(line => !line.Contains(':')).Select(line => LoadAsset<Object>(line)).ToArray();

        public T LoadAsset<T>(string name) where T : Object
        {
            if (!Lines.Contains(name)) return null;
            if (typeof(T) == typeof(AssetBundleManifest))
                return new AssetBundleManifest { Dependencies = Lines.Where(l => l.Contains(':')).ToDictionary(l => l.Split(':')[0].Trim(), l => l.Split(':')[1].Split(' ', StringSplitOptions.RemoveEmptyEntries)) } as T;
            Engine.BuildingAssets = true;
            var asset = new GameObject(name);
            Engine.BuildingAssets = false;
            return asset as T;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleManifest : Object
    {
        internal Dictionary<string, string[]> Dependencies;

        public string[] GetAllDependencies(string assetBundleName) => Dependencies.TryGetValue(assetBundleName, out var direct)
            ? direct.Concat(direct.SelectMany(GetAllDependencies)).Distinct().ToArray() : new string[0];
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        static readonly HttpClient Http = new HttpClient();
        internal readonly Uri Uri;
        internal string Text;
        public string error;
        public UnityWebRequest(string uri) => Uri = new Uri(uri);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // Unity returns at once and finishes later; this stub blocks until the file or
            // download is read.
            try { Text = Uri.IsFile ? File.ReadAllText(Uri.LocalPath) : Http.GetStringAsync(Uri).Result; }
            catch (Exception e) { error = e.Message; }
            return new UnityWebRequestAsyncOperation { isDone = true };
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri) => new UnityWebRequest(uri);
    }

    public static class DownloadHandlerAssetBundle
    {
        public static AssetBundle GetContent(UnityWebRequest www) => www.Text == null ? null : AssetBundle.Parse(Path.GetFileName(www.Uri.AbsolutePath), www.Text);
    }
}
