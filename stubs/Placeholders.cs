// Placeholder assets: blank stand-ins for the scenes and prefabs that the engine would load, holding
// only the objects, names, tags and components that the game's scripts look up. A script is named
// as a scene file names it, and a button that the inspector wires calls its method by name.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;
using UnityEngine.UI;

namespace UnityEngine
{
    internal static class Placeholders
    {
        static readonly string[] Characters = "ElectronicToySugarMan Ninja Shark Chicken Suit Athletes Dinosaur haimian lixiaolong munaiyi niuzai renzhe yisheng".Split(' ');
        static readonly string[] Sounds = "OpenDoor DisAppear Appear GameWin GameOver".Split(' ');
        static readonly string[] Props = ("FirFloorBook FirFloorBottle FirFloorBroom FirFloorGlass FirFloorLight FirFloorPillow FirFloorTeapot "
            + "SecFloorAudioMac SecFloorBook SecFloorContrl SecFloorGameHander SecFloorGameMac SecFloorLight SecFloorPillow SecFloorRefuseBin "
            + "SecFloorSmallAudioMac ThiFloorBedPillow ThiFloorLight").Split(' ');
        static readonly Dictionary<string, string> PanelButtons = new Dictionary<string, string>
        {
            ["PausePanel"] = "ContinueBtn_Inter CloseBtn_Inter", ["VictoryPanel"] = "CloseBtn_Inter", ["GameTipsPanel"] = "",
            ["GameOverPanel"] = "CloseBtn_Inter", ["GameWinPanel"] = "CloseBtn_Inter",
        };

        internal static Object Load(string path)
        {
            string folder = path.Substring(0, path.LastIndexOf('/')), name = path.Substring(path.LastIndexOf('/') + 1);
            if (folder == "Audios") return Sounds.Contains(name) ? new AudioClip { name = name } : null;
            Engine.BuildingAssets = true;
            try
            {
                if (folder == "MainChar" && Characters.Contains(name) || folder == "Enemys" && name == "Flower") return Character(name, folder == "Enemys");
                if (folder == "ShapeShiftObjects" && Props.Contains(name)) return New(name, null, typeof(MeshRenderer));
                if (folder == "UI" && name == "MainPanel") return MainPanel();
                if (folder != "UI" || !PanelButtons.ContainsKey(name)) return null;
                var panel = New(name, null, typeof(CanvasGroup));
                foreach (var button in PanelButtons[name].Split(' ', StringSplitOptions.RemoveEmptyEntries)) Button(button, panel.transform);
                return panel;
            }
            finally { Engine.BuildingAssets = false; }
        }

        internal static void BuildScene(string sceneName)
        {
            var canvas = New("Canvas", null).transform;
            canvas.gameObject.tag = "Canvas";
            switch (sceneName)
            {
                case "StartScene":
                    New("GameMain", null, typeof(AudioSource), typeof(AudioSource), Script("GameMain"));
                    Button("StartBtn_Inter", canvas);
                    var more = New("More", canvas, Script("More"));
                    Button("MoreBtn", more.transform).onClick.AddListener(() => more.SendMessage("MoreButton"));
                    Button("KFBtn", more.transform).onClick.AddListener(() => more.SendMessage("KFButton"));
                    New("StartAD", canvas, Script("StartAD"));
                    break;
                case "SelectScene":
                    foreach (var type in Enum.GetNames(Script("MainCharType"))) Button(type + "Btn_Inter", canvas);
                    Button("HideBtn_Inter", canvas);
                    Button("CatchBtn_Inter", canvas);
                    break;
                case "BattleScene":
                    New("MainCharCamera", null).tag = "MainCharCamera";
                    var doors = New("Doors", null).transform;
                    doors.gameObject.tag = "Doors";
                    Door("Door1", doors, new Vector3(0, 1.25f, 15));
                    Door("Door2", doors, new Vector3(-8, 1.25f, 2));
                    var wall = New("Wall", null, typeof(BoxCollider));
                    wall.transform.position = new Vector3(0, 2, 10.5f);
                    wall.GetComponent<BoxCollider>().size = new Vector3(8, 4, 0.2f);
                    Prop("FirFloorBook", new Vector3(-1, 1, 12));
                    Prop("SecFloorLight", new Vector3(-5, 4.85f, 4));
                    Prop("ThiFloorLight", new Vector3(8, 9.05f, 4));
                    break;
                default: throw new ArgumentException("No scene " + sceneName);
            }
        }

        static Type Script(string name) => Type.GetType(name + ", Program", true);

        static GameObject New(string name, Transform parent, params Type[] components)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            foreach (var type in components) go.AddComponent(type);
            return go;
        }

        static Button Button(string name, Transform parent) => New(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();

        // A door swings about its hinge, the object's origin; closed, the leaf runs along -x.
        static void Door(string name, Transform doors, Vector3 hinge)
        {
            var door = New(name, doors, typeof(BoxCollider));
            door.tag = "Door";
            door.transform.position = hinge;
            door.GetComponent<BoxCollider>().center = new Vector3(-0.45f, 0, 0);
            door.GetComponent<BoxCollider>().size = new Vector3(1, 2.5f, 0.2f);
        }

        static void Prop(string name, Vector3 position)
        {
            var prop = New(name, null, typeof(MeshRenderer));
            prop.tag = "ShapeShiftObj";
            prop.transform.position = position;
        }

        static GameObject Character(string name, bool isEnemy)
        {
            var go = New(name, null, typeof(Animator), typeof(NavMeshAgent));
            go.GetComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
            {
                parameter = "StateIndex",
                animationClips = "Idle Walk WalkBack OpenDoor CloseDoor Catch".Split(' ').Select(clip => new AnimationClip { name = clip }).ToArray(),
            };
            New("Body", go.transform, typeof(SkinnedMeshRenderer));
            New("Heart", go.transform, typeof(MeshRenderer));
            New("FollowPoint", go.transform).transform.localPosition = new Vector3(0, 2, -3);
            New("RayPoint", go.transform).transform.localPosition = new Vector3(0, 0.3f, 0.4f);
            New("CalPos", go.transform);
            if (isEnemy) New("Arrow", go.transform).SetActive(false);
            return go;
        }

        static GameObject MainPanel()
        {
            var panel = New("MainPanel", null, typeof(CanvasGroup)).transform;
            New("CountDown_Inter", panel, typeof(Text));
            New("TipMessage_Inter", panel, typeof(Text));
            New("EasyTouch_Inter", panel).transform.localPosition = new Vector3(200, 200, 0);
            New("Light", New("Tips_Inter", panel).transform).SetActive(false);
            Button("BecomeBtn_Inter", New("Become_Inter", panel).transform);
            foreach (var button in "PlusTimeBtn_Inter TipsBtn_Inter OpenDoorBtn_Inter CloseDoorBtn_Inter PauseBtn_Inter".Split(' ')) Button(button, panel);
            return panel.gameObject;
        }
    }
}
