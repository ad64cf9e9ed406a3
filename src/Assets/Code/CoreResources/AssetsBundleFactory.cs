/*
 * Loads asset bundles from the AssetsBundles/ folder, either synchronously or asynchronously, or
 * from a URI, and can instantiate every asset in them. It can also preload a bundle's dependencies
 * listed in the build manifest.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class AssetsBundleFactory : IAssetsFactory
{
    public const string Dir = "AssetsBundles/";
    public void LoadAsset(string name,bool isInstantiate)
    {
        var ab=AssetBundle.LoadFromFile(Dir+name);
        if (isInstantiate)
        {
            foreach (var vi in ab.LoadAllAssets())
            {
                UnityEngine.Object.Instantiate(vi);
            }
            // Unload(false) frees the bundle but keeps the loaded assets and the instances made
            // from them. Without isInstantiate, the bundle stays loaded.
            ab.Unload(false);
        }
    }

    public IEnumerator AsyncLoadAsset(string name,bool isInstantiate)
    {
        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(Dir+name);
        // Yielding the request lets the coroutine resume only after the bundle has finished
        // loading.
        yield return request;
        var ab = request.assetBundle;
        if (isInstantiate)
        {
            foreach (var vi in ab.LoadAllAssets())
            {
                UnityEngine.Object.Instantiate(vi);
            }
            ab.Unload(false);
        }
    }

    public IEnumerator WebLoadAsset(string uri,bool isInstantiate)
    {
        UnityWebRequest request = UnityWebRequestAssetBundle.GetAssetBundle(uri);
        yield return request.SendWebRequest();
        var ab = DownloadHandlerAssetBundle.GetContent(request);
        if (isInstantiate)
        {
            foreach (var vi in ab.LoadAllAssets())
            {
                UnityEngine.Object.Instantiate(vi);
            }
            ab.Unload(false);
        }
    }

    public void OrderDependenceLoad()
    {
        var ab = AssetBundle.LoadFromFile(Dir+"AssetsBundles");
        // Unloading with false keeps the manifest object usable after its bundle is released.
        var manifest = ab.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        ab.Unload(false);
        // GetAllDependencies lists indirect dependencies as well as direct ones.
        foreach (var name in manifest.GetAllDependencies("cube_wall.001"))
        {
            AssetBundle.LoadFromFile(Dir+name);
        }
    }
}
