/*
 * Static lookup of birth data for shape-shifting objects, keyed by object name. AddSSOBirthMsgs
 * fills it, and each value pairs a float (0 for every entry here) with a Vector3 such as (-90, 0,
 * 0).
 */
using System.Collections.Generic;
using UnityEngine;

public static class ShapeShiftObjectsBirthMsg
{
    /// <summary>
    /// Keys match exactly and case-sensitively as spelled below. Reading a name that was never set
    /// throws KeyNotFoundException, which TryGetValue avoids.
    /// </summary>
    public static Dictionary<string,System.Tuple<float,Vector3>> SSOBirthMsgs=new Dictionary<string, System.Tuple<float, Vector3>>();

    public static void AddSSOBirthMsgs()
    {
        // Indexer assignment overwrites instead of throwing, so calling AddSSOBirthMsgs more than
        // once leaves the same 18 entries. Most vectors start with -90; the pillow entries use -30
        // or -60, and SecFloorBook is (0, -90, 90).
        SSOBirthMsgs["FirFloorBook"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, 0));
        SSOBirthMsgs["FirFloorBottle"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, 0));
        SSOBirthMsgs["FirFloorBroom"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, 0));
        SSOBirthMsgs["FirFloorGlass"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, 0));
        SSOBirthMsgs["FirFloorLight"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, 0));
        SSOBirthMsgs["FirFloorPillow"] = new System.Tuple<float, Vector3>(0, new Vector3(-30, 0, 90));
        SSOBirthMsgs["FirFloorTeapot"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, 0));
        SSOBirthMsgs["SecFloorAudioMac"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, -90));
        SSOBirthMsgs["SecFloorBook"] = new System.Tuple<float, Vector3>(0, new Vector3(0, -90, 90));
        SSOBirthMsgs["SecFloorContrl"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, 180));
        SSOBirthMsgs["SecFloorGameHander"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, 180));
        SSOBirthMsgs["SecFloorGameMac"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, 180));
        SSOBirthMsgs["SecFloorLight"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, 0));
        SSOBirthMsgs["SecFloorPillow"] = new System.Tuple<float, Vector3>(0, new Vector3(-30, 90, 90));
        SSOBirthMsgs["SecFloorRefuseBin"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, -90));
        SSOBirthMsgs["SecFloorSmallAudioMac"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, -90));
        SSOBirthMsgs["ThiFloorBedPillow"] = new System.Tuple<float, Vector3>(0, new Vector3(-60, 0, 90));
        SSOBirthMsgs["ThiFloorLight"] = new System.Tuple<float, Vector3>(0, new Vector3(-90, 0, -90));
    }
}
