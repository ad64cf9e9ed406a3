/*
 * Depth-first search by name among descendants, not the parent itself. The first match in child
 * order wins, and null means none.
 */
using UnityEngine;

public static class FindTool
{
    //深度查找子物体
    public static GameObject ToFindChild(GameObject parent, string name)
    {
        foreach (Transform child in parent.transform)
        {
            GameObject found = child.gameObject.name == name ? child.gameObject : ToFindChild(child.gameObject, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
