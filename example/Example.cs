// The example plays Unity's part: it loads the scenes, runs frames of 0.02 s and passes typed commands on.
using System;
using System.Globalization;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Seconds of game time per frame before timeScale is applied; the wait command counts in these
    /// steps.
    /// </summary>
    const float Step = 0.02f;

    /// <summary>
    /// Runs before Main or any Run call, so the scene list is filled before Start indexes it; index
    /// 0 is Menu, the first one registered.
    /// </summary>
    static Example()
    {
        Scenes.Register();
    }

    public static void Main()
    {
        // The frame after loading lets the new behaviours run Start and a first Update before any
        // command is read.
        Start(0);
        string line;
        // Stops once Application.Quit has set the flag, or when input ends.
        while (!Engine.Quitted && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (FormatException)
            {
                Console.WriteLine("cannot: " + line);
            }
        }
    }

    public static void Start(int scene)
    {
        Engine.Load(scene);
        Engine.Frame(Step);
    }

    // Carries out one command, then runs one frame, and one more when it loaded a scene so that the scene has started.
    public static void Run(string line)
    {
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // Only objects in the scene list are found, so a prefab cannot be named, and a copy must
        // be named with its "(Clone)" suffix.
        GameObject go = w.Length > 1 ? GameObject.Find(w[1]) : null;
        switch (w.Length > 0 ? w[0] : "")
        {
            // The implicit bool is false for a missing or destroyed object, so such a command
            // falls through to default.
            case "click" when go:
                Engine.Press(go);
                Engine.Release();
                break;
            // The two numbers are world coordinates, which Drag turns into the pointer position.
            case "drag" when go && w.Length == 4:
                Engine.Press(go);
                Engine.Drag(new Vector3(Number(w[2]), Number(w[3]), 0));
                Engine.Release();
                break;
            // The second word names a tag, not an object; the first object with that tag is the
            // one hit.
            case "hit" when go && w.Length == 3 && GameObject.FindWithTag(w[2]):
                Engine.Collide(go, GameObject.FindWithTag(w[2]));
                break;
            case "key" when w.Length == 2 && w[1] == "escape":
                Engine.KeyUp(KeyCode.Escape);
                break;
            case "wait" when w.Length == 2:
                // Half a step of tolerance absorbs float error: wait 0.1 gives t = 0.1, 0.08,
                // 0.06, 0.04, 0.02, so five frames plus the one below, while wait 0.005 runs none
                // here.
                for (float t = Number(w[1]); t >= Step / 2; t -= Step) Engine.Frame(Step);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("cannot: " + line);
                break;
        }
        if (Engine.Frame(Step)) Engine.Frame(Step);
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static string Format(float value)
    {
        // Negative zero becomes 0, so it prints as "0", and at most two decimals show; for
        // example, 0.333 prints as 0.33.
        return (value == 0 ? 0 : value).ToString("0.##", CultureInfo.InvariantCulture);
    }

    static void Show()
    {
        Console.WriteLine("{0} timeScale {1} volume {2}", Engine.SceneName, Format(Time.timeScale), Format(AudioListener.volume));
        // Lists only scene objects, in the order they were created or copied.
        foreach (GameObject go in Engine.Objects)
        {
            Transform t = go.transform;
            string line = go.name + " " + Format(t.position.x) + " " + Format(t.position.y);
            tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
            if (text != null) line += " text \"" + text.text + "\"";
            tk2dSprite sprite = go.GetComponent<tk2dSprite>();
            if (sprite != null && sprite.spriteName != null) line += " sprite " + sprite.spriteName;
            if (sprite != null && sprite.SortingOrder != 0) line += " order " + sprite.SortingOrder;
            SpriteRenderer image = go.GetComponent<SpriteRenderer>();
            if (image != null && image.sprite != null) line += " sprite " + image.sprite.name;
            if (t.localScale != Vector3.one) line += " scale " + Format(t.localScale.x);
            tk2dButton button = go.GetComponent<tk2dButton>();
            if (button != null && !button.enabled) line += " disabled";
            Collider2D collider = go.GetComponent<Collider2D>();
            if (collider != null) line += collider.enabled ? " collider on" : " collider off";
            Rigidbody2D body = go.GetComponent<Rigidbody2D>();
            if (body != null) line += " velocity " + Format(body.velocity.x) + " " + Format(body.velocity.y);
            Animator animator = go.GetComponent<Animator>();
            if (animator != null && animator.lastTrigger != null) line += " trigger " + animator.lastTrigger;
            Console.WriteLine(line);
        }
    }
}
