/*
 * Static dictionary of player tip texts keyed by name, filled by AddTipMsgs. The values use Unity
 * rich-text size and color tags, and because of indexer assignment, repeated calls overwrite
 * rather than throw.
 */
using System.Collections.Generic;

public static class TipMainCharMsgs
{
    public static Dictionary<string, string> TipMsgs=new Dictionary<string, string>();
    
    public static void AddTipMsgs()
    {
        TipMsgs["StartDodge"] = "你有<size=30><color=#7B68EE>20秒</color></size>时间去躲藏,可以找物品<size=30><color=#7B68EE>变身</color></size>,尽可能躲避AI的抓捕";
        TipMsgs["StartBecome"] = "<size=30><color=#7B68EE>开启变身</color></size>状态";
        TipMsgs["RecoverBecome"] = "<size=30><color=#7B68EE>解除变身</color></size>状态";
        TipMsgs["AIStartDodge"] = "你需要等待<size=30><color=#7B68EE>5秒</color></size>时间,然后去寻找<size=30><color=#7B68EE>AI藏身的位置</color></size>,加油！！！";
        TipMsgs["LightTip"] = "寻找发光的<size=30><color=#DB7093>红色箭头</color></size>(时间有限)";
    }
}
