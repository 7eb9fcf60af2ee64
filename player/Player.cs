using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The console player: builds the scene named on the command line and plays the moves read from
/// standard input (drag A B, tap A, wait S, show A), one a line.
/// </summary>
public static class Player
{
    public static int Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.SceneLoaded = name => Console.WriteLine("Loaded " + name + (Scenes.Build(name) ? "" : " (the player has no scene by that name)"));
        if (args.Length != 1 || !Scenes.Build(args[0]))
        {
            Console.WriteLine("usage: dotnet run --project player -- SCENE < moves.txt, where SCENE is one of " + string.Join(", ", Scenes.Names));
            return 1;
        }
        string line;
        while ((line = Console.ReadLine()) != null) Play(line);
        return 0;
    }

    /// <summary>Plays one move.</summary>
    public static void Play(string move)
    {
        string[] words = move.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        GameObject first = words.Length > 1 ? Named(words[1]) : null, second = words.Length > 2 ? Named(words[2]) : null;
        if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Run((int)Math.Round(seconds / Engine.FrameTime));
        }
        else if (words[0] == "show" && first != null)
        {
            Show(first);
        }
        else if ((words[0] == "tap" && words.Length == 2 && first != null) || (words[0] == "drag" && words.Length == 3 && first != null && second != null))
        {
            if (!Engine.Press(first))
            {
                Console.WriteLine(first.name + " can't be pressed now");
                return;
            }
            Run(5);
            if (second != null) Input.mousePosition = second.transform.position;
            Run(5);
            Engine.Release();
            Run(5);
        }
        else
        {
            Console.WriteLine("can't play \"" + move + "\": the moves are drag A B, tap A, wait S and show A, on objects of the scene");
        }
    }

    /// <summary>The scene's object of that name, shown or hidden.</summary>
    public static GameObject Named(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    private static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    private static void Show(GameObject shown)
    {
        Transform transform = shown.transform;
        Console.WriteLine(shown.name + ": active " + shown.activeInHierarchy + ", position " + transform.position + ", scale " + transform.localScale + ", z rotation " + transform.eulerAngles.z);
        foreach (Component component in shown.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            string state = component switch
            {
                Collider2D collider => ", isTrigger " + collider.isTrigger,
                ParticleSystem particles => ", playing " + particles.isPlaying,
                AudioSource audio => ", playing " + audio.isPlaying,
                tk2dSpriteAnimator animator => ", playing " + animator.Playing,
                tk2dSprite sprite => ", colour " + sprite.color + ", sorting order " + sprite.SortingOrder,
                _ => ""
            };
            Console.WriteLine("  " + component.GetType().Name + (component is Behaviour behaviour ? " enabled " + behaviour.enabled : "") + state);
        }
    }
}
