/*
 * Registry of UI objects whose names end in _Inter, filled by walking a hierarchy and used to
 * attach button listeners by name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIWidgetTool : MonoInstanceBase<UIWidgetTool>
{
    //面板或画布下所有以_Inter结尾的物体(包括未激活的)
    public Dictionary<string, GameObject> AllChild = new Dictionary<string, GameObject>();

    public void AddAllChild(GameObject parent)
    {
        foreach (Transform child in parent.transform)
        {
            if (child.gameObject.name.EndsWith("_Inter"))
            {
                // A duplicate name overwrites the earlier entry, so the last one scanned wins.
                AllChild[child.gameObject.name] = child.gameObject;
            }
            AddAllChild(child.gameObject);
        }
    }

    public void AddBtnOnClick(string name, UnityAction action)
    {
        // An unregistered name throws KeyNotFoundException. Calling this twice adds the listener
        // twice.
        AllChild[name].GetComponent<Button>().onClick.AddListener(action);
    }
}
