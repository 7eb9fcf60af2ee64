using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene with only the objects that its scripts reach, as shared/SCENES.md describes.
/// A script's public GameObject or component field points at the object named after the field
/// (made when the scene has none), unless the scene names another.
/// </summary>
public static class Scenes
{
    private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
    {
        ["Scene2"] = Scene2, ["Scene3"] = Scene3, ["Scene5"] = Scene5, ["Scene6"] = Scene6,
        ["Scene13"] = Scene13, ["Scene14"] = Scene14, ["TouchBox"] = TouchBox,
    };
    private static readonly Dictionary<string, string> aliases = new Dictionary<string, string>();

    public static IEnumerable<string> Names => builders.Keys;

    /// <summary>Makes the named scene the only one and runs its first frame, so every Start has run; false if there is none.</summary>
    public static bool Build(string name)
    {
        if (!builders.TryGetValue(name, out Action build)) return false;
        Engine.Clear(name);
        aliases.Clear();
        build();
        Wire();
        Engine.Frame();
        return true;
    }

    private static void Scene2()
    {
        for (int n = 1; n <= 4; n++) Children(Slot(n, typeof(TrigeerScene2)), 1, false);
        Pieces(typeof(DragScene1), 1, 2, 3, 4);
        Get("ButtonActive").AddComponent<tk2dButton>().enabled = false;
        Hide("HW", "HR", "HT", "CookerTop", "CookerUpper", "TimmerCan");
        Zero("vinegerSolution", "SugerPur", "SlatAndSugerSolution");
    }

    private static void Scene3()
    {
        Fridge(typeof(Scene3), "NextBtn");
        Children(Slot(1, typeof(TriggerScene3)), 3, false);
        GameObject bowl = Slot(2, typeof(TriggerScene3), typeof(OnTriggerBlueBowl));
        Child(bowl, "RiceInBowl", false);
        Child(bowl, "Slot2Child1", false);
        Box(Child(Slot(3, typeof(TriggerScene3)), "Rice", false), true);
        Slot(4, typeof(TriggerScene3));
        Pieces(typeof(DragScene3), 1, 2, 3, 4);
        Hide("HP", "HB", "CookerTop", "handTopopen");
        Zero("RiceInBowl");
    }

    private static void Scene5()
    {
        Slot(1, typeof(TriggerScene5));
        Slot(2, typeof(TriggerScene5));
        Cucumber(Slot(3, typeof(TriggerScene5)));
        Knife(Slot(4, typeof(TriggerScene5)));
        Pieces(typeof(DragScene5), 1, 2, 3, 4);
        Get("CutCocumber").AddComponent<tk2dSpriteAnimator>();
        Make("NextBtn", 12f, -2.619705f);
        Hide("HC", "HK", "KCC");
    }

    private static void Scene6()
    {
        GameObject scene = Fridge(typeof(Scene6), "NextB");
        Button("AfterCut2", -8f, -4f, scene, "TakeOut").enabled = false;
        Children(Slot(1, typeof(TriggerScene6)), 2, true);
        Get("Slot1Child1").AddComponent<tk2dSpriteAnimator>();
        GameObject cucumber = Slot(3, typeof(TriggerScene6));
        cucumber.AddComponent<MeshRenderer>();
        Cucumber(cucumber);
        Get("Slot3Child1").AddComponent<MeshRenderer>().enabled = false;
        Knife(Slot(4, typeof(TriggerScene6)));
        Pieces(typeof(DragScene6), 1, 3, 4);
        GameObject stirrer = Box(Make("Stirrer", -3f, -1f), false);
        stirrer.tag = "Item2";
        stirrer.AddComponent<DragScene6>();
        Make("NextBtn", 12f, -2.619705f);
        Hide("HW", "HK", "AfterCut1", "AfterCut2", "taptoremove", "part2without");
    }

    private static void Scene13()
    {
        for (int n = 1; n <= 2; n++) Children(Slot(n, typeof(Trigger13)), 1, false);
        Slot(3, typeof(Trigger13));
        GameObject spoon = Slot(4, typeof(Trigger13));
        Box(Child(spoon, "Rice", false), true);
        Child(spoon, "OnSpoon2", false);
        aliases["OnSpoon1"] = "Rice";
        Slot(5, typeof(Trigger13));
        Pieces(typeof(DragScene13), 1, 2, 3, 4);
        GameObject bowl = Box(Make("Bowl", -3f, -1f), true);
        bowl.tag = "Respawn";
        bowl.AddComponent<OnTriggerBlueBowl>();
        Child(bowl, "RiceInBowl", true);
        Make("NextBtn", 12f, -2.619705f);
        Hide("HB", "HS", "HT");
        Zero("RiceInBowl", "vinegerSolution", "SugerPur", "SlatAndSugerSolution");
    }

    private static void Scene14() => Fridge(typeof(Scene14), "NextBtn");

    private static void TouchBox()
    {
        Box(Make("Plate", 0f, 0f), true).AddComponent<TouchBox>();
        Box(Make("Soup", 4f, 0f), true).AddComponent<SpoonfillSoup>();
        GameObject spoon = Box(Make("Spoon", 8f, 0f), false);
        spoon.tag = "Item4";
        spoon.AddComponent<DragScene1>();
        Child(spoon, "SpoonUpper", false);
        string[] pieces = { "S1", "S2", "S3", "S4", "Green1", "Green2", "Red" };
        for (int i = 0; i < pieces.Length; i++)
        {
            GameObject piece = Box(Make(pieces[i], 2 * i - 6, -3f), false);
            piece.AddComponent<DragScene1>();
            piece.GetComponent<BoxCollider2D>().enabled = i < 4;
        }
        aliases["p1"] = "showGreen1";
        aliases["p2"] = "showGreen2";
        aliases["p3"] = "ShowRed";
        Make("NextBtn", 12f, -2.619705f);
        Hide("show1", "show2", "show3", "showGreen1", "showGreen2", "ShowRed", "c1", "c2", "c3", "handaddon", "handchoco");
    }

    /// <summary>The object carrying a fridge script, its door button and its next button.</summary>
    private static GameObject Fridge(Type script, string next)
    {
        GameObject scene = Make(script.Name, 0f, 5f);
        scene.AddComponent(script);
        Button("FridgDoor", -8f, -1f, scene, "DoorOpen");
        Button(next, 12f, -2.619705f, scene, "NextBtn");
        Hide("DoorOpened");
        return scene;
    }

    /// <summary>The cucumber: child 0 is unparented when it is placed, what was child 2 shrinks.</summary>
    private static void Cucumber(GameObject slot)
    {
        Children(slot, 3, true);
        Get("Slot3Child0").SetActive(false);
        Get("Slot3Child0").AddComponent<tk2dSprite>();
    }

    private static void Knife(GameObject slot) => slot.AddComponent<Animator>().enabled = false;

    /// <summary>Slot n, tagged Item n, a trigger in the top row.</summary>
    private static GameObject Slot(int n, params Type[] scripts)
    {
        GameObject slot = Box(Make("Slot" + n, 3 * n - 9, 1.5f), true);
        slot.tag = "Item" + n;
        slot.AddComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
        foreach (Type script in scripts) slot.AddComponent(script);
        return slot;
    }

    /// <summary>The pieces Item n, solid and draggable, in the tray RequiredThings below their slots.</summary>
    private static void Pieces(Type drag, params int[] numbers)
    {
        GameObject tray = Make("RequiredThings", 0f, -3f);
        foreach (int n in numbers) Box(Make("Item" + n, 3 * n - 9, -3f, tray), false).AddComponent(drag);
    }

    private static tk2dButton Button(string name, float x, float y, GameObject target, string message)
    {
        tk2dButton button = Box(Make(name, x, y), false).AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        return button;
    }

    private static void Children(GameObject parent, int count, bool shown)
    {
        for (int i = 0; i < count; i++) Child(parent, parent.name + "Child" + i, shown);
    }

    private static GameObject Child(GameObject parent, string name, bool shown)
    {
        GameObject child = Make(name, parent.transform.position.x, parent.transform.position.y, parent);
        child.SetActive(shown);
        return child;
    }

    private static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y);
        made.transform.parent = parent?.transform;
        return made;
    }

    private static GameObject Box(GameObject target, bool trigger)
    {
        target.AddComponent<BoxCollider2D>().isTrigger = trigger;
        return target;
    }

    private static GameObject Get(string name) => Player.Named(name) ?? new GameObject(name);

    private static void Hide(params string[] names)
    {
        foreach (string name in names) Get(name).SetActive(false);
    }

    private static void Zero(params string[] names)
    {
        foreach (string name in names) Get(name).transform.localScale = new Vector3(0f, 0f, 1f);
    }

    /// <summary>Points each script's empty public object fields at their objects.</summary>
    private static void Wire()
    {
        foreach (MonoBehaviour script in Engine.Objects.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(script) != null || (field.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(field.FieldType))) continue;
                GameObject target = Get(aliases.TryGetValue(field.Name, out string alias) ? alias : field.Name);
                field.SetValue(script, field.FieldType == typeof(GameObject) ? target : target.GetComponent(field.FieldType) ?? target.AddComponent(field.FieldType));
            }
        }
    }
}
