// The host's part, standing in for the Unity player on Android: it loads StartScene, runs frames of 1/30 s
// and takes a player's touches from standard input, one a line:
// tap NAME, drag NAME X Y, release NAME, swipe DX, ad N, wait SECONDS, show NAME.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Start resets the engine, loads StartScene and runs one frame before any command is read.
Host.Start();
// The loop ends at end of input, when ReadLine returns null.
for (string line; (line = Console.ReadLine()) != null;)
{
    // A failing command prints one line and the loop goes on. An empty line throws at words[0] and
    // is reported this way.
    try { Console.WriteLine(Host.Do(line)); }
    catch (Exception e) { Console.WriteLine("Exception: " + e.Message); }
}

public static class Host
{
    public static void Start()
    {
        Engine.Reset();
        SceneManager.LoadScene("StartScene");
        Engine.Frame();
    }

    public static string Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // This picks an object by the second word, and an active object wins because OrderBy puts
        // false (active) first. It is null when there is no second word or no match.
        var target = words.Length > 1 ? Engine.Objects.Where(go => go.name == words[1]).OrderBy(go => !go.activeInHierarchy).FirstOrDefault() : null;
        switch (words[0])
        {
            case "tap":
                // Only active objects are considered, and the first whose Button passes Clickable
                // is tapped. A missing Button gives null, which Clickable rejects.
                var button = Engine.Objects.Where(go => go.name == words[1] && go.activeInHierarchy).Select(go => go.GetComponent<Button>()).FirstOrDefault(Clickable);
                if (button == null) return words[1] + " takes no tap";
                button.onClick.Invoke();
                return "tapped " + words[1];
            case "drag":
                // The drag point is the target's position plus the offset. For example, a target
                // at (100, 50) with "drag Stick 10 -5" gives (110, 45).
                var at = new Vector2(target.transform.position.x + Number(words[2]), target.transform.position.y + Number(words[3]));
                foreach (var handler in target.GetComponents<IDragHandler>()) handler.OnDrag(new PointerEventData { position = at });
                return "dragged " + words[1];
            case "release":
                foreach (var handler in target.GetComponents<IEndDragHandler>()) handler.OnEndDrag(new PointerEventData());
                return "released " + words[1];
            case "swipe":
                // The touch sits at three quarters of the screen width, in the right half. It is
                // cleared after one frame, so it lasts exactly one frame.
                Input.touches = new[] { new Touch { position = new Vector2(Screen.width * 0.75f, Screen.height / 2), deltaPosition = new Vector2(Number(words[1]), 0) } };
                Engine.Frame();
                Input.touches = new Touch[0];
                return "swiped " + words[1];
            case "ad":
                GameObject.Find("AndroidObj").SendMessage("AdSuccessCallBack", words[1]);
                return "ad " + words[1] + " watched";
            case "wait":
                // This runs round(seconds / FrameTime) frames. At 1/30 s per frame, "wait 2" runs
                // 60 frames.
                for (int i = 0; i < Math.Round(Number(words[1]) / Engine.FrameTime); i++) Engine.Frame();
                return "waited " + words[1];
            case "show":
                if (target == null) return "no " + words[1];
                var text = target.GetComponent<Text>();
                var group = target.GetComponent<CanvasGroup>();
                return string.Format(CultureInfo.InvariantCulture, "{0} active={1} position={2} rotationY={3:F1}{4}{5}", words[1], target.activeInHierarchy,
                    target.transform.position, target.transform.rotation.eulerAngles.y, text == null ? "" : " text=" + text.text, group == null ? "" : $" alpha={group.alpha:F2}");
            default:
                return "unknown: " + line;
        }
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same on any locale. Bad text throws FormatException,
    /// which the loop prints.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // A button takes a click when its Image is a raycast target and no CanvasGroup above it blocks no raycasts.
    static bool Clickable(Button button)
    {
        // A missing Image makes ?. give null, which is not false, so a Button without an Image
        // still counts as clickable.
        if (button == null || button.GetComponent<Image>()?.raycastTarget == false) return false;
        // This checks the button itself and every parent; any CanvasGroup with blocksRaycasts off
        // rejects the tap.
        for (var t = button.transform; t != null; t = t.parent)
            if (t.GetComponent<CanvasGroup>()?.blocksRaycasts == false) return false;
        return true;
    }
}
