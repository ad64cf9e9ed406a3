/*
 * Base for UI panels, wrapping a panel object and its CanvasGroup. Start registers the panel's
 * _Inter descendants in the shared UIWidgetTool registry. GetChild and AddBtnOnClick look names up
 * there, so they throw KeyNotFoundException for names not yet registered by any panel.
 */
using UnityEngine;
using UnityEngine.Events;

public class BasePanel
{
    protected GameObject GameObject;
    protected CanvasGroup CanvasGroup;

    public CanvasGroup P_CanvasGroup
    {
        get => CanvasGroup;
    }

    public BasePanel(GameObject gameObject)
    {
        GameObject = gameObject;
        CanvasGroup = gameObject.GetComponent<CanvasGroup>();
    }

    public virtual void Start()
    {
        MonoInstanceBase<UIWidgetTool>.GetInstance().AddAllChild(GameObject);
    }

    public virtual void Update() { }

    public virtual void End() { }

    protected GameObject GetChild(string name)
    {
        return MonoInstanceBase<UIWidgetTool>.GetInstance().AllChild[name];
    }

    protected void AddBtnOnClick(string name, UnityAction action)
    {
        MonoInstanceBase<UIWidgetTool>.GetInstance().AddBtnOnClick(name, action);
    }
}
