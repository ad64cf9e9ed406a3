/*
 * Tips panel that Start makes invisible and unclickable; nothing shown here brings it up.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTipsPanel : BasePanel
{
    public GameTipsPanel(GameObject gameObject) : base(gameObject)
    {

    }

    public override void Start()
    {
        base.Start();
        this.CanvasGroup.blocksRaycasts = false;
        this.CanvasGroup.alpha = 0;
    }

    public override void Update()
    {
        base.Update();
    }
}
