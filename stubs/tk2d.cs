// Stand-in for 2D Toolkit, which can't be had here: the sprite, sprite animator and button that the
// game's scripts use, with only the members they call.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);
    public int SortingOrder;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public bool Playing { get; private set; }

    public void Play() => Playing = true;

    public void Stop() => Playing = false;
}

/// <summary>A tap on the button's object, while the button is enabled, sends its message to its target.</summary>
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;

    private void OnMouseUp() => targetObject.SendMessage(messageName);
}
