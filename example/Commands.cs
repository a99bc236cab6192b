/*
 * Turns one input line into an action on the running scene. The line is split into a command word
 * and space-separated arguments. Objects are found by name or path suffix, with active ones first,
 * and numbers are read in the invariant culture. A missing argument, an unknown object or a failed
 * parse throws out of Run to its caller.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's commands: click, wait, move, hit, key and show, one a line.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Waits run as whole frames of this fixed length, so a wait is rounded up to a multiple of
    /// 1/30 s.
    /// </summary>
    const float FrameTime = 1 / 30f;

    public static void Run(string line)
    {
        // RemoveEmptyEntries makes repeated spaces harmless and turns a blank line into an empty
        // array, which the null case ignores. Because arguments are split on spaces, a name that
        // contains a space cannot be addressed.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case null:
                break;
            case "click":
                // The third argument is optional and becomes null. With fewer than three words,
                // indexing w[2] throws.
                Click(Find(w[1]), w[2], w.Length > 3 ? w[3] : null);
                break;
            case "wait":
                // The 0.001 absorbs float error so that an exact multiple gains no extra frame.
                // For example, "wait 1" gives about 30.0 - 0.001, which rounds up to 30 frames,
                // and "wait 0.05" gives 1.5, which becomes 2 frames. Zero or a negative time runs
                // no frame, and a quit stops the loop early.
                for (int i = (int)Math.Ceiling(Number(w[1]) / FrameTime - 0.001); i > 0 && !Engine.QuitRequested; i--)
                {
                    Engine.Frame(FrameTime);
                }
                break;
            case "move":
                // This sets the world position directly, so nothing moves the object there over
                // time. Scripts see the new position in the next frame they run.
                Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                break;
            case "hit":
                Engine.Collide(Find(w[1]), Find(w[2]), Number(w[3]));
                break;
            case "key":
                // An unknown key name makes Enum.Parse throw. The key reads as down only during
                // the next Engine.Frame.
                Engine.PressKey(Enum.Parse<KeyCode>(w[1]));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// An object by its name or by the end of its path ("Vehicles/2"), an active one before an inactive one.
    /// </summary>
    public static GameObject Find(string path)
    {
        // A "/" is put before both sides, so the match ends on a whole name. "2" matches
        // "/Vehicles/2" but not "/Level12", and "Vehicles/2" matches only that child. OrderBy puts
        // false (active) first and is stable, so among equals the earlier-created object wins.
        GameObject found = Engine.Objects.Where(g => ("/" + PathOf(g)).EndsWith("/" + path))
            .OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
        if (found == null)
        {
            throw new ArgumentException("no object " + path);
        }
        return found;
    }

    /// <summary>Calls the public method as a button or toggle would, its argument parsed to the parameter's type.</summary>
    static void Click(GameObject target, string method, string arg)
    {
        // Components are tried in GetComponents order. The first one with a public instance method
        // of that name is invoked, and later ones are not tried. If that name is overloaded on one
        // type, GetMethod throws AmbiguousMatchException.
        foreach (Component c in target.GetComponents<Component>())
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            if (m != null)
            {
                // Only the first parameter is looked at. A method with no parameters is invoked
                // with null arguments.
                Type type = m.GetParameters().FirstOrDefault()?.ParameterType;
                // A GameObject parameter is resolved by Find, a bool is read by bool.Parse ("true"
                // or "false"), and anything else goes through Convert.ChangeType. For example,
                // "0.5" becomes a float for a float parameter.
                object value = type == null ? null
                    : type == typeof(GameObject) ? Find(arg)
                    : type == typeof(bool) ? bool.Parse(arg)
                    : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
                // An exception thrown inside the invoked method arrives wrapped in a
                // TargetInvocationException.
                m.Invoke(c, type == null ? null : new[] { value });
                return;
            }
        }
        throw new ArgumentException(target.name + " has no method " + method);
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The name is built recursively from the root down, for example "GaragePanel/Coins".
    /// </summary>
    static string PathOf(GameObject g)
    {
        Transform parent = g.transform.parent;
        return parent == null ? g.name : PathOf(parent.gameObject) + "/" + g.name;
    }

    /// <summary>
    /// The output is scene-wide values, then every saved pref, then the car settings, then one line
    /// per active object in creation order. Each line lists the object's path, its position unless
    /// it is at the origin, and a fragment for each recognised component. A component type not in
    /// the switch adds nothing.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + Engine.SceneName + ", time scale " + Time.timeScale + ", quality "
            + QualitySettings.GetQualityLevel() + ", listener volume " + AudioListener.volume);
        Console.WriteLine("prefs " + string.Join(", ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)));
        RCC_Settings settings = RCC_Settings.instance;
        Console.WriteLine("car settings: controller " + settings.controllerType + ", behavior " + settings.behaviorType
            + ", steering wheel " + settings.useSteeringWheelForSteering + ", accelerometer " + settings.useAccelerometerForSteering);
        foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            string parts = string.Concat(g.GetComponents<Component>().Select(c => c switch
            {
                Text t => " text \"" + t.text + "\"",
                Slider s => " slider " + s.value,
                Toggle t => " toggle " + (t.isOn ? "on" : "off"),
                Image i => " image fill " + i.fillAmount + (i.enabled ? " enabled" : " disabled") + (i.sprite ? " sprite " + i.sprite.name : ""),
                Button b => " button" + (b.interactable ? " interactable" : " not interactable") + (b.enabled ? " enabled" : " disabled"),
                AudioSource a => " volume " + a.volume,
                Animator a => " PauseMenuOff " + a.GetBool("PauseMenuOff"),
                Animation a => a.clip ? " clip " + a.clip.name + (a.isPlaying ? " playing" : "") : "",
                RCC_Camera camera => " follows " + camera.playerCar?.name,
                _ => "",
            }));
            Vector3 at = g.transform.position;
            Console.WriteLine("  " + PathOf(g) + (at.magnitude > 0 ? " at " + at : "") + parts);
        }
    }
}
