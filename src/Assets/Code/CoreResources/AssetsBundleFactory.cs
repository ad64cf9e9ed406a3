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
            var v = ab.LoadAllAssets();
            foreach (var vi in v)
            {
                UnityEngine.Object.Instantiate(vi);
            }
        }
    }

    public IEnumerator AsyncLoadAsset(string name,bool isInstantiate)
    {
        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(Dir+name);
        yield return request;
        var ab = request.assetBundle;
        if (isInstantiate)
        {
            UnityEngine.Object.Instantiate(ab.LoadAsset<GameObject>("CubeWall"));
        }
    }

    public IEnumerator WebLoadAsset(string uri,bool isInstantiate)
    {
        UnityWebRequest request = UnityWebRequestAssetBundle.GetAssetBundle(uri);
        yield return request.SendWebRequest();
        var ab = DownloadHandlerAssetBundle.GetContent(request);
        if (isInstantiate)
        {
            UnityEngine.Object.Instantiate(ab.LoadAsset<GameObject>("CubeWall"));
        }
    }

    public void OrderDependenceLoad()
    {
        var ab1 = AssetBundle.LoadFromFile(Dir+"AssetsBundles");
        var tem = ab1.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        foreach (var name in tem.GetAllDependencies("cube_wall.001"))
        {
            var ab2 = AssetBundle.LoadFromFile(Dir+name);
        }
    }
}
