/*
 * Turns one typed line into engine calls. Run splits the line into words and picks a case from the
 * verb joined with the word count. Most cases then drive Engine.Frame, PressKey or Touch, while
 * show only prints. Tap and Trigger look up their targets before any frame runs and hand the frame
 * an input action, so a bad name throws before game time passes. Exceptions from parsing, lookups
 * or scene loading are caught in Run and printed with the line, and the next line is read as
 * usual.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The typed commands, one a line: tap Component.Method [int], key Escape, click X Y,
/// wait SECONDS, enter A B, stay A B SECONDS, exit A B, load SCENE, show. Taps, keys and clicks
/// take no game time; waits and stays run frames of 0.1 s.
/// </summary>
public static class Commands
{
    const float FrameSeconds = 0.1f;

    public static void Run(string line)
    {
        // Runs of spaces or tabs count as one separator, and a blank line yields no words and is
        // ignored.
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            // The word count is part of the key, so a wrong number of arguments falls to default;
            // for example "wait" alone gives "wait/1" and is reported as an unknown command.
            switch (words[0] + "/" + words.Length)
            {
                case "tap/2":
                case "tap/3":
                    // Words after the target are parsed as int arguments, so tap/3 passes exactly
                    // one boxed int and a non-number throws here.
                    Tap(words[1], words.Skip(2).Select(w => (object)int.Parse(w)).ToArray());
                    break;
                case "key/2":
                    // Enum.Parse throws on a name that is not a KeyCode member, and the catch
                    // below reports it.
                    Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                    break;
                case "click/3":
                    Engine.Touch(Number(words[1]), Number(words[2]));
                    break;
                case "wait/2":
                    Frames(Number(words[1]), null);
                    break;
                case "enter/3":
                case "exit/3":
                    Action message = Trigger(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", words[1], words[2]);
                    // A zero-second frame delivers the message once without moving scaled time or
                    // the timer.
                    Engine.Frame(0, message);
                    break;
                case "stay/4":
                    // The same action runs in every frame of the stay, so OnTriggerStay is sent
                    // once per 0.1 s frame.
                    Frames(Number(words[3]), Trigger("OnTriggerStay", words[1], words[2]));
                    break;
                case "load/2":
                    int index;
                    // A number picks a scene by its registration index, and anything else picks it
                    // by name.
                    if (int.TryParse(words[1], out index))
                    {
                        Application.LoadLevel(index);
                    }
                    else
                    {
                        Application.LoadLevel(words[1]);
                    }
                    // The frame's end is where Engine loads a requested scene, so this frame makes
                    // the load happen before the next command.
                    Engine.Frame(0);
                    break;
                case "show/1":
                    Show();
                    break;
                default:
                    throw new ArgumentException("unknown command");
            }
        }
        catch (Exception e)
        {
            // Errors thrown inside scripts are caught and printed by Engine.Run, so they do not
            // reach this handler.
            Console.WriteLine("cannot run \"" + line + "\": " + e.Message);
        }
    }

    static float Number(string word)
    {
        // The invariant culture makes "0.5" parse the same under any system locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Frames(float seconds, Action input)
    {
        // Seconds are rounded to whole frames: 2.5 gives 25 frames and 0.04 gives none, and a
        // negative value runs no frames at all.
        for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0 && !Engine.Quit; i--)
        {
            Engine.Frame(FrameSeconds, input);
        }
    }

    /// <summary>A UI button: calls a public method of the first such component in the scene.</summary>
    static void Tap(string target, object[] args)
    {
        string[] parts = target.Split('.');
        // The match is on the exact class name, takes the first match in Engine.Objects order, and
        // includes components on inactive objects.
        MonoBehaviour component = Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
            .FirstOrDefault(c => c.GetType().Name == parts[0]);
        if (component == null)
        {
            throw new ArgumentException("no component " + parts[0]);
        }
        // GetMethods lists public methods only, and overloads are told apart by parameter count
        // alone; an int passed to a parameter of another type fails inside the frame.
        MethodInfo method = component.GetType().GetMethods()
            .FirstOrDefault(m => m.Name == parts.Last() && m.GetParameters().Length == args.Length);
        // A target with no dot or with extra dots is rejected here, after both lookups have run.
        if (parts.Length != 2 || method == null)
        {
            throw new ArgumentException("no method " + target);
        }
        // The call runs as the frame's input, which comes after Start for new behaviours and
        // before Update.
        Engine.Frame(0, () => method.Invoke(component, args));
    }

    /// <summary>Each object receives the other's Collider, while both are active.</summary>
    static Action Trigger(string message, string first, string second)
    {
        // Both objects are resolved when the command is parsed, and the returned action reuses
        // them on every frame.
        GameObject a = Named(first), b = Named(second);
        return () =>
        {
            // Activity is checked on each run, so a stay whose object goes inactive partway stops
            // sending from that frame on.
            if (a.activeInHierarchy && b.activeInHierarchy)
            {
                a.SendMessage(message, b.GetComponent<Collider>());
                b.SendMessage(message, a.GetComponent<Collider>());
            }
        };
    }

    static GameObject Named(string name)
    {
        // The search covers inactive objects too, and the object must carry a Collider because
        // that Collider is what the other object receives.
        GameObject go = Engine.Objects.FirstOrDefault(o => o.name == name);
        if (go == null || go.GetComponent<Collider>() == null)
        {
            throw new ArgumentException("no object " + name + " with a collider");
        }
        return go;
    }

    static void Show()
    {
        // FindObjectOfType searches active objects only, so a scene without an active guiScript,
        // such as Banners, prints just its active object names.
        guiScript gui = UnityEngine.Object.FindObjectOfType<guiScript>();
        if (gui == null)
        {
            Console.WriteLine("scene: " + Names(Engine.Objects.Where(o => o.activeInHierarchy)));
            return;
        }
        // Each line is printed as soon as it is built, so a lookup that returns null stops the
        // report partway and Run prints the error.
        LevelManager levels = LevelManager.Instance;
        GameObject car = GameObject.FindWithTag("Player");
        AudioSource[] audio = soundScript.SoundInstance.gameAudio;
        Console.WriteLine("state: " + gui.mainState);
        // Every public GameObject field of guiScript is read by reflection, and only the active
        // ones are listed.
        Console.WriteLine("panels: " + Names(typeof(guiScript).GetFields().Where(f => f.FieldType == typeof(GameObject))
            .Select(f => (GameObject)f.GetValue(gui)).Where(o => o != null && o.activeInHierarchy)));
        Console.WriteLine("level: " + levels.currLevel + " (" + levels.levelState + "), unlocked " + levels.unlockedLevels
            + ", saved unlocklevel " + PlayerPrefs.GetInt("unlocklevel", 1) + ", FollowEndPoint " + levels.FollowEndPoint);
        Console.WriteLine("timer: " + ScoringScript.ScoringInstance.SecondsRemainig.ToString("F1", CultureInfo.InvariantCulture)
            + ", timeScale " + Time.timeScale + ", time \"" + gui.RemainingTimeText.text + "\", speed \"" + gui.speedText.text
            + "\", stay \"" + gui.StayFewSecondsTxt.text + "\"");
        Console.WriteLine("car: position " + car.transform.position + ", forward " + car.transform.forward
            + ", kinematic " + car.rigidbody.isKinematic + ", steering " + (gui.Steering.GetComponent<tuchsteering>().enabled ? "on" : "off"));
        Console.WriteLine("arrow: forward " + GameObject.FindWithTag("Arrow").transform.forward);
        Console.WriteLine("points: " + Names(levels.PatientPickPoitns.Concat(levels.endPoints).Where(o => o.activeSelf)));
        Console.WriteLine("locks: " + Names(gui.LevelLocked.Where(o => o.activeSelf)));
        // Index 0 is read as music and index 1 as effects, matching the order in which Scenes
        // fills gameAudio.
        Console.WriteLine("sound: music " + (audio[0].isPlaying ? "playing" : "stopped") + (audio[0].mute ? " muted" : "")
            + ", effects" + (audio[1].mute ? " muted" : " on") + ", saved musicstate "
            + (PlayerPrefs.HasKey("musicstate") ? PlayerPrefs.GetInt("musicstate").ToString() : "none"));
        Console.WriteLine("cross-promotion: " + CrossMarket.Instance.currTex.name);
        Console.WriteLine("traffic: " + string.Join(", ", Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<AICarMovement>() != null)
            .Select(o => o.name + " at " + o.transform.position + " heading " + o.transform.localEulerAngles.y.ToString("F0", CultureInfo.InvariantCulture))));
        Console.WriteLine("scenery: camera at " + gui.CameraAnimation.transform.position + ", hospital sign heading "
            + GameObject.Find("HospitalSign").transform.localEulerAngles.y + ", swarm heading "
            + GameObject.Find("SwarmCenter").transform.localEulerAngles.y.ToString("F0", CultureInfo.InvariantCulture));
    }

    static string Names(System.Collections.Generic.IEnumerable<GameObject> objects)
    {
        string names = string.Join(" ", objects.Select(o => o.name));
        // An empty set prints "none" rather than an empty string.
        return names.Length > 0 ? names : "none";
    }
}
