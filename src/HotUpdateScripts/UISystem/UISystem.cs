/*
 * Builds the six battle panels from prefabs under the UI/ resource path, each placed under Canvas
 * by ResourcesFactory, and exposes them through getters. Start creates all six before starting
 * any, and Update and End pass through to each panel in the listed order. Update and End need
 * Start first, since Panels stays null until then.
 */
using UnityEngine;

public class UISystem : BaseSystem
{
    private MainPanel MainPanel;
    private BasePanel PausePanel;
    private BasePanel VictoryPanel;
    private BasePanel GameTipsPanel;
    private BasePanel GameOverPanel;
    private BasePanel GameWinPanel;
    private BasePanel[] Panels;

    public MainPanel P_MainPanel
    {
        get => MainPanel;
    }
    public BasePanel P_PausePanel
    {
        get => PausePanel;
    }
    public BasePanel P_VictoryPanel
    {
        get => VictoryPanel;
    }
    public BasePanel P_GameTipsPanel
    {
        get => GameTipsPanel;
    }
    public BasePanel P_GameOverPanel
    {
        get => GameOverPanel;
    }
    public BasePanel P_GameWinPanel
    {
        get => GameWinPanel;
    }

    public override void Start()
    {
        // PATH and Canvas come from BaseSystem. PATH must be set before GetUIPanel builds names
        // such as UI/MainPanel.
        PATH = "UI/";
        MainPanel = new MainPanel(GetUIPanel("MainPanel"));
        PausePanel = new PausePanel(GetUIPanel("PausePanel"));
        VictoryPanel = new VictoryPanel(GetUIPanel("VictoryPanel"));
        GameTipsPanel = new GameTipsPanel(GetUIPanel("GameTipsPanel"));
        GameOverPanel = new GameOverPanel(GetUIPanel("GameOverPanel"));
        GameWinPanel = new GameWinPanel(GetUIPanel("GameWinPanel"));
        // Only panels in this array get Start, Update and End, in this order.
        Panels = new BasePanel[] { MainPanel, PausePanel, VictoryPanel, GameTipsPanel, GameOverPanel, GameWinPanel };
        foreach (BasePanel panel in Panels)
        {
            panel.Start();
        }
    }

    private GameObject GetUIPanel(string name)
    {
        return ResourcesFactory.GetInstance().GetUIPanel(PATH + name, Canvas);
    }

    public override void Update()
    {
        foreach (BasePanel panel in Panels)
        {
            panel.Update();
        }
    }

    public override void End()
    {
        foreach (BasePanel panel in Panels)
        {
            panel.End();
        }
    }
}
