/*
 * Battle HUD. Start finds the named child widgets, hides the door and become widgets, and binds
 * the pause, tips, door and become buttons. Update runs two skill cooldowns, the light-tip message
 * timer and the light icon flash. The door buttons switch the shared state manager to state 3 or 4
 * and rewrite DoorName's Open or Close suffix. The become button alternates between spawning a
 * shift object under the character and destroying it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;
public class MainPanel : BasePanel
{
    //长按屏幕的范围
    private GameObject EasyTouchRange;
    //倒计时文本
    private Text CountDown;
    //加时的按钮
    private Button PlusTimeBtn;
    //开门的按钮开关
    private Button OpenDoorBtn;
    //关门的按钮开关
    private Button CloseDoorBtn;
    //变身提示物体
    private GameObject BecomeObj;
    //变身提示文本
    private Text TipMessage;
    //用来提示的灯光gameobject
    private GameObject TipLight;
    //用来提示的灯光按钮对象
    private GameObject TipLight_Inter;

    //门的名字
    private string DoorName;
    //房间及门预制体对象
    private GameObject Doors;
    //状态机
    private FsmManager FsmManager;
    //计数器
    private int ShiftCount;
    //当前生成的变身物体
    private GameObject ShiftedObj;


    /// <summary>
    /// Static hook called from LightTipCallBack; End sets it to null, so handlers must subscribe
    /// again each time the panel is used.
    /// </summary>
    public static System.Action TipMsgCallBack;


    public Text P_CountDown
    {
        get { return this.CountDown; }
    }
    public Button P_PlusTimeBtn
    {
        get { return this.PlusTimeBtn; }
    }
    public Button P_OpenDoorBtn
    {
        get { return this.OpenDoorBtn; }
    }
    public Button P_CloseDoorBtn
    {
        get { return this.CloseDoorBtn; }
    }
    public GameObject P_BecomeObj
    {
        get { return this.BecomeObj; }
    }
    public Text P_TipMessage
    {
        get { return this.TipMessage; }
    }
    public GameObject P_TipLight
    {
        get { return this.TipLight; }
    }
    public string P_DoorName
    {
        get { return this.DoorName; }
        set { this.DoorName = value; }
    }



    //灯光图标闪烁计时器
    private float LightFlashTimer;
    //闪烁时间
    private float LightFlashTimeOne = 0.25f;
    /// <summary>
    /// Flash cycle: the icon is on for the first 0.25 s, off until 0.5 s, then turned on as the
    /// timer restarts.
    /// </summary>
    private float LightFlashTimeTwo = 0.5f;



    //提示显示时间
    private float TipShowTimer;
    //提示显示时间
    private float TipShowTime = 5f;
    /// <summary>
    /// True while the light tip text is shown; LightMsgTip clears it after TipShowTime.
    /// </summary>
    private bool IsTipShow;

    //定义能力响应时间
    private (bool isStart, float coolingTime, float cdTime, Image image)[] Skills = new (bool, float, float, Image)[2];


    public MainPanel(GameObject gameObject) : base(gameObject)
    {

    }

    public override void Start()
    {
        base.Start();

        // The parity of this counter decides whether the next become press shifts or recovers.
        ShiftCount = 0;
        // Read once here and kept for the door buttons.
        FsmManager = InstanceBase<BattleFacade>.GetInstance().GetFsmManager();
        CountDown = GetChild("CountDown_Inter").GetComponent<Text>();
        PlusTimeBtn = GetChild("PlusTimeBtn_Inter").GetComponent<Button>();
        EasyTouchRange = GetChild("EasyTouch_Inter");
        BecomeObj = GetChild("Become_Inter");
        TipMessage = GetChild("TipMessage_Inter").GetComponent<Text>();
        TipLight = GetChild("Tips_Inter");
        TipLight_Inter = GetChild("TipsBtn_Inter");
        BecomeObj.SetActive(false);

        EasyTouchRange.AddComponent<EasyTouch>();
        OpenDoorBtn = GetChild("OpenDoorBtn_Inter").GetComponent<Button>();
        CloseDoorBtn = GetChild("CloseDoorBtn_Inter").GetComponent<Button>();
        OpenDoorBtn.gameObject.SetActive(false);
        CloseDoorBtn.gameObject.SetActive(false);
        Doors = GameObject.FindGameObjectWithTag("Doors");

        AddBtnOnClick("OpenDoorBtn_Inter", () =>
        {
            MonoInstanceBase<AudioManager>.GetInstance().PlaySound("Audios/OpenDoor");
            FsmManager.StateSwitch(3);
            OpenDoorBtn.gameObject.SetActive(false);
            // On an open press, a name ending in Close has Close removed and Open appended, and
            // any other name gets Open appended; for example, Door1Close becomes Door1Open and
            // Door1 becomes Door1Open. Replace removes every occurrence of Close, not only the
            // suffix.
            if (DoorName.EndsWith("Close"))
            {
                DoorName = DoorName.Replace("Close", string.Empty);
                DoorName += "Open";
                Debug.Log("门的名字" + DoorName);
            }
            else
            {
                DoorName += "Open";
            }

        });
        AddBtnOnClick("CloseDoorBtn_Inter", () =>
        {
            MonoInstanceBase<AudioManager>.GetInstance().PlaySound("Audios/OpenDoor");
            FsmManager.StateSwitch(4);
            CloseDoorBtn.gameObject.SetActive(false);
            // On a close press, only a name ending in Open is renamed; any other name is left
            // unchanged.
            if (DoorName.EndsWith("Open"))
            {
                DoorName = DoorName.Replace("Open", string.Empty);
                DoorName += "Close";
                Debug.Log("门的名字" + DoorName);
            }
        });




        //给技能名字数组赋值
        Skills[0] = (false, 20, 20, GetChild("TipsBtn_Inter").GetComponent<Image>());
        // Slot 0 is the tips button with a 20 s cooldown, and slot 1 is the become button with 5
        // s. coolingTime starts equal to cdTime, so a running cooldown begins at full fill.
        Skills[1] = (false, 5, 5, GetChild("BecomeBtn_Inter").GetComponent<Image>());


        AddBtnOnClick("PauseBtn_Inter", () =>
        {

            AndroidTool.single.InsertFunc();
            // The pause panel takes clicks at once, and time freezes only after its 0.5 s fade, so
            // the tween can finish on scaled time.
            InstanceBase<BattleFacade>.GetInstance().GetPausePanel().P_CanvasGroup.blocksRaycasts = true;

            InstanceBase<BattleFacade>.GetInstance().GetPausePanel().P_CanvasGroup.DOFade(1, 0.5f).OnComplete(
             () =>
             {
                 Time.timeScale = 0;
             }
             );

        });

        AddBtnOnClick("BecomeBtn_Inter", () =>
        {

            // Starts the 5 s become cooldown. Odd presses (1st, 3rd, and so on) shift and even
            // presses recover, alternating even if ShapeShift found no object.
            Skills[1].isStart = true;
            ShiftCount++;

            if (ShiftCount % 2 == 1)
            {
                CharSystem.IsBecoming = true;
                ShapeShift();
                MonoInstanceBase<AudioManager>.GetInstance().PlaySound("Audios/DisAppear");
                Melt.UseEffect = true;
                Melt.IsDisappear = false;
            }
            else
            {
                CharSystem.IsBecoming = false;
                RecoverShape();
                MonoInstanceBase<AudioManager>.GetInstance().PlaySound("Audios/Appear");
                Melt.RecoverEffect = true;
                Melt.IsAppear = false;
            }


        });
        // The tips button starts in cooldown, so it cannot be pressed for its first 20 s.
        Skills[0].isStart = true;


        AddBtnOnClick("TipsBtn_Inter", () =>
        {


            InstanceBase<BattleFacade>.GetInstance().GetPausePanel().P_CanvasGroup.blocksRaycasts = true;

            InstanceBase<BattleFacade>.GetInstance().GetPausePanel().P_CanvasGroup.DOFade(1, 0.5f).OnComplete(
             () =>
             {
                 Time.timeScale = 0;
             }
             );
            // The pause panel fades in, and LightTipCallBack is handed to AndroidTool for the
            // light event.
            AndroidTool.single.CallAdEvent(AndroidToolEnum.Light, new AndroidTool.AdCallBack(LightTipCallBack));


        });








        CountDown.gameObject.AddComponent<CountDown>();

    }
    private void LightTipCallBack()
    {
        // Shows the light icon's child, restarts the tips cooldown, starts the 5 s tip text and
        // calls any TipMsgCallBack handler.
        this.TipLight.transform.GetChild(0).gameObject.SetActive(true);
        Skills[0].isStart = true;
        IsTipShow = true;

        if (TipMsgCallBack != null)
        {
            TipMsgCallBack();
        }
    }
    private void ShapeShift()
    {

        string path = "ShapeShiftObjects/";
        // Looks up the spawn height (Item1) and Euler rotation (Item2) for the current shifting
        // object name; an unknown name spawns nothing and is logged.
        if (ShapeShiftObjectsBirthMsg.SSOBirthMsgs.ContainsKey(BattleFacade.GetInstance().GetShiftingObjName()))
        {
            Tuple<float, Vector3> msg = ShapeShiftObjectsBirthMsg.SSOBirthMsgs[BattleFacade.GetInstance().GetShiftingObjName()];
            Vector3 pos = new Vector3(0, msg.Item1, 0);
            Vector3 eulerAngles = msg.Item2;

            // Loaded from the ShapeShiftObjects resource path, registered with BattleFacade, and
            // parented to the character so it moves with it.
            ShiftedObj = ResourcesFactory.GetInstance().GetGameObject(path + BattleFacade.GetInstance().GetShiftingObjName());
            BattleFacade.GetInstance().SetCurrentShiftObj(ShiftedObj);
            ShiftedObj.AddComponent<ShapeShiftObjMelt>();
            ShiftedObj.transform.SetParent(BattleFacade.GetInstance().GetMainChar().P_GameObject.transform);
            ShiftedObj.transform.localPosition = pos;

            ShiftedObj.transform.localRotation = Quaternion.Euler(eulerAngles);
        }
        else
        {
            Debug.Log("字典里不存在这个变身物体" + BattleFacade.GetInstance().GetShiftingObjName());
        }
    }
    private void RecoverShape()
    {
        // Destroys only the object from the most recent successful shift.
        UnityEngine.Object.Destroy(ShiftedObj);
    }
    public override void Update()
    {
        base.Update();
        // Passing ref into the array elements makes the cooldown changes persist between frames.
        SkillCooling(ref Skills[0].isStart, ref Skills[0].coolingTime, Skills[0].cdTime, Skills[0].image);
        SkillCooling(ref Skills[1].isStart, ref Skills[1].coolingTime, Skills[1].cdTime, Skills[1].image);
        LightMsgTip(ref IsTipShow);
        LightFlash();
    }
    /// <summary>
    /// While running, counts coolingTime down and shows it as the image fill, with the image
    /// ignoring clicks until the fill reaches zero; it then resets to full time and stops. For
    /// example, cdTime 5 after 2 s gives a fill of 3/5 = 0.6.
    /// </summary>
    void SkillCooling(ref bool isStart, ref float coolingTime, float notChangeTime, Image image)
    {
        if (isStart)
        {
            image.raycastTarget = false;
            coolingTime -= Time.deltaTime;
            image.fillAmount = coolingTime / notChangeTime;
            if (image.fillAmount <= 0)
            {
                image.fillAmount = 0;
                image.raycastTarget = true;
                coolingTime = notChangeTime;
                isStart = false;
            }

        }

    }
    private void LightFlash()
    {
        // Flashes only while the tips button is fully cooled; the exact comparison with 0 holds
        // because SkillCooling clamps the fill to 0. Otherwise the timer resets.
        if (TipLight_Inter.GetComponent<Image>().fillAmount == 0)
        {
            if (LightFlashTimer < LightFlashTimeOne)
            {
                this.TipLight.transform.GetChild(0).gameObject.SetActive(true);
                LightFlashTimer += Time.deltaTime;
            }

            // This is not an else, so on the frame the timer crosses 0.25 this branch also runs.
            if (LightFlashTimer >= LightFlashTimeOne)
            {
                this.TipLight.transform.GetChild(0).gameObject.SetActive(false);
                LightFlashTimer += Time.deltaTime;
                if (LightFlashTimer >= LightFlashTimeTwo)
                {
                    this.TipLight.transform.GetChild(0).gameObject.SetActive(true);
                    LightFlashTimer = 0;
                }

            }

        }
        else
        {
            LightFlashTimer = 0f;
        }
    }
    private void LightMsgTip(ref bool isStart)
    {
        // Rewrites the light tip text every frame for 5 s, then clears the text and the flag.
        if (isStart)
        {
            TipShowTimer += Time.deltaTime;
            TipMessage.text = TipMainCharMsgs.TipMsgs["LightTip"];
            if (TipShowTimer >= TipShowTime)
            {
                TipMessage.text = "";

                TipShowTimer = 0f;
                isStart = false;
            }
        }
    }

    public override void End()
    {
        base.End();
        // The static callback is cleared when the panel ends.
        TipMsgCallBack = null;
    }
}
