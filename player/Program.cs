// The player example: does the engine host's part. It registers the scene builders, loads scene 1,
// then reads one command a line from standard input until quit or the end of input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Register();
// Indices 0 and 7 have no builder, so loading them clears the old scene and builds nothing. The
// handler only labels that case.
Engine.SceneLoaded += index => Console.WriteLine(index == 0 || index == 7 ? $"scene {index} (not part of this project: empty)" : $"scene {index}");
Engine.Load(1);
string line;
// A null from ReadLine means input has ended, and the program stops just as it does on quit.
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    // The words after the command are joined again with single spaces. An object name with spaces
    // survives this, but runs of spaces shrink to one, so "tap  Door  Open" targets "Door Open".
    string rest = string.Join(' ', words.Skip(1));
    try
    {
        switch (words[0])
        {
            case "quit":
                return;
            case "wait":
                // The number is parsed with the invariant culture. Engine.Run turns seconds into
                // whole frames, so "wait 0.5" runs Math.Round(0.5 × 60) = 30 frames.
                Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "tap":
                Act(rest, Engine.Tap);
                break;
            // The guard needs a name plus two numbers, so "drag 0 1" falls to unknown command. In
            // "drag next 0 1", words[1..^2] is "next" and the last two words are the x and y to
            // drag to.
            case "drag" when words.Length > 3:
                Act(string.Join(' ', words[1..^2]), o => Engine.Drag(o, new Vector3(float.Parse(words[^2], CultureInfo.InvariantCulture), float.Parse(words[^1], CultureInfo.InvariantCulture))));
                break;
            // Only escape is accepted; any other key falls to unknown command.
            case "key" when rest == "escape":
                Engine.Key(KeyCode.Escape);
                break;
            case "show":
                Show(rest);
                break;
            case "load":
                Engine.Load(int.Parse(rest));
                break;
            case "scene":
                Console.WriteLine($"scene {Engine.LoadedScene}");
                break;
            default:
                Console.WriteLine($"unknown command: {line}");
                break;
        }
    }
    catch (Exception e)
    {
        // A bad number, or an exception thrown by a scene script during the frames, is printed,
        // and the loop goes on with the next line.
        Console.WriteLine($"error: {e.Message}");
    }
}

// GameObject.Find sees only active objects, so an inactive target is reported as missing instead
// of being tapped or dragged.
static void Act(string name, Action<GameObject> action)
{
    var target = GameObject.Find(name);
    if (target == null)
        Console.WriteLine($"no active object named {name}");
    else
        action(target);
}

static void Show(string name)
{
    // When Find misses, the fallback also matches inactive objects, so hidden ones can be
    // inspected. If names repeat, the first created wins.
    var o = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(x => x.name == name);
    if (o == null)
    {
        Console.WriteLine($"no object named {name}");
        return;
    }
    var t = o.transform;
    var sprite = o.GetComponent<SpriteRenderer>();
    // Only the listed component kinds that are present and enabled are named; all others are left
    // out.
    var on = new[]
    {
        o.GetComponent<tk2dButton>()?.enabled == true ? "tk2dButton" : null,
        o.GetComponent<Animator>()?.enabled == true ? "Animator" : null,
        o.GetComponent<BoxCollider>()?.enabled == true ? "BoxCollider" : null,
        o.GetComponent<LeftArrowEffect>()?.enabled == true ? "LeftArrowEffect" : null,
        o.GetComponent<AudioSource>()?.enabled == true ? "AudioSource" : null,
    }.Where(s => s != null);
    // Invariant formatting keeps the decimal point. z is read through eulerAngles in the range 0
    // to 360, so a turn of -90 shows as 270.
    Console.WriteLine(FormattableString.Invariant(
        $"{name}: {(o.activeInHierarchy ? "active" : "inactive")}, position {t.position}, scale {t.localScale}, z {t.eulerAngles.z:0.#}, sprite {sprite?.sprite?.name ?? "-"}, alpha {(sprite == null ? "-" : sprite.color.a.ToString("0.00", CultureInfo.InvariantCulture))}, enabled: {string.Join(' ', on)}"));
}
