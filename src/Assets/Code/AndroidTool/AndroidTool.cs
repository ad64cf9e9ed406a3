/*
 * Bridges game code to Java methods on the current Android activity and routes ad results back to
 * C# callbacks. CallAdEvent stores a callback in the slot for its enum value and passes that
 * value's number, as text, to the Java video method. AdSuccessCallBack later parses such text to
 * find and run the stored callback. The other public methods just invoke a named Java method.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidTool : MonoBehaviour
{
    public static AndroidTool single
    {
        get
        {
            // AddComponent runs Awake immediately, so the callback slots and the activity object
            // exist before the instance is returned.
            if (_single == null)
            {
                GameObject go = new GameObject(objName);
                _single = go.AddComponent<AndroidTool>();
                DontDestroyOnLoad(go);
            }

            return _single;
        }
    }

    private Dictionary<int, Delegate> actions;

    private static AndroidTool _single;
    
    private static string objName = "AndroidObj";
    private static string gameVideo1 = "GameVideo1";

    //插页广告
    private static string
        InsertScreen = "InsertScreen";

    private AndroidJavaClass jc;
    private AndroidJavaObject jo;

    private string evaluating = "EVALUATING";

    private void Awake()
    {
        actions = new Dictionary<int, Delegate>();

        foreach (var i in Enum.GetValues(typeof(AndroidToolEnum)))
        {
            actions.Add((int) i, null);
        }

        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }


    public void CallAdEvent(AndroidToolEnum type,AdCallBack callBack)
    {
        // Replaces any callback already stored for this type rather than adding to it.
        actions[(int) type] = callBack;
        Ad1Func(type);
        Debug.Log("看广告");
    }



    #region 广告回调函数

    public delegate void AdCallBack();
    #endregion


    #region 视频播放

    /// <summary>
    /// 视频广告回调函数
    /// </summary>
    /// <param name="i"></param>
    private void Ad1Func(AndroidToolEnum i = AndroidToolEnum.None)
    {
        int info = (int) i;
        Debug.Log($"视频广告{i}");
        jo.Call(gameVideo1, info.ToString());
    }
    #endregion


    #region 插屏广告

    /// <summary>
    /// 插屏广告回调函数
    /// </summary>
    public void InsertFunc()
    {
        Debug.Log($"InsertFunc");
        jo.Call(InsertScreen);
    }

    #endregion
    #region  客服

    public void KeFu()
    {
        Debug.Log("Kefu");
        jo.Call("KeFu");
    }

    #endregion

    #region 更多游戏按钮

    /// <summary>
    /// 更多游戏广告回调函数
    /// </summary>
    public void MoreGame()
    {
        Debug.Log("MoreGame");
        jo.Call("MoreGame");
    }

    #endregion
    
    #region 退出

    /// <summary>
    /// 退出回调函数
    /// </summary>
    public void Quit()
    {
        Debug.Log("Quit");
        jo.Call("Quit");
    }

    #endregion

    #region 视频回调函数

    /// <summary>
    /// 观看广告成功回调方法
    /// </summary>
    /// <param name="iStr"></param>
    private void AdSuccessCallBack(string iStr = "0")
    {
        // For example "2" runs the callback in slot 2. Non-numeric text, a number with no slot, or
        // an empty slot all throw, and the callback stays stored after it runs.
        int result = int.Parse(iStr);

        if (actions[result] == null)
        {
            throw new Exception($"此委托没有数据{(AndroidToolEnum) result}");
        }

        ((AdCallBack) (actions[result]))();
    }



    public void RemoveEvent(AndroidToolEnum type,AdCallBack callBack)
    {
        // Delegate removal: taking away the only stored callback leaves null, and removing one
        // that is not stored leaves the slot unchanged.
        actions[(int) type] = (AdCallBack) actions[(int) type] - callBack;
    }

    #endregion
}
