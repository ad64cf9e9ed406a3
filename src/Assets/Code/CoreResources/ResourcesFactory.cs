/*
 * Lazily created singleton that loads assets from Resources folders. For prefabs it also
 * instantiates them at a given pose, at the prefab's own pose, or under a UI canvas.
 */
using UnityEngine;

public class ResourcesFactory : IAssetsFactory
{
    private static ResourcesFactory Instance;

    

    private ResourcesFactory() { }

    public static ResourcesFactory GetInstance()
    {
        if (Instance == null)
        {
            Instance = new ResourcesFactory();
        }
        return Instance;
    }
    #region 获取具体坐标与旋转的物体

    public GameObject GetGameObject(string path,Vector3 pos,Quaternion rotation)
    {
        // Resources.Load returns null for a missing path, and Instantiate then throws.
        var go = Resources.Load<GameObject>(path);
        return GameObject.Instantiate(go,pos,rotation);
    }

    #endregion
    
    #region 获取默认坐标与旋转的角色(单例模式)

    public GameObject GetGameObject(string path)
    {
        var go = Resources.Load<GameObject>(path);
        return GameObject.Instantiate(go);
    }

    #endregion

    #region 获取UI(单例模式)

    public GameObject GetUIPanel(string path, Transform canvas)
    {
        var go = Resources.Load<GameObject>(path);
        var panel = GameObject.Instantiate(go);
        // Passing false keeps the prefab's local position, rotation and scale relative to the
        // canvas instead of preserving its world pose.
        panel.transform.SetParent(canvas, false);
        return panel;
    }
    #endregion

    #region 获取音频文件

    public AudioClip GetAudioClip(string path)
    {
        return Resources.Load<AudioClip>(path);
    }
    #endregion
    
    #region 获取材质例

    public Material GetMaterial(string path)
    {
        return Resources.Load<Material>(path);
    }
    #endregion
}
