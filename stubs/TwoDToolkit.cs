// Stand-in for 2D Toolkit: tk2dButton sends its message when pressed while enabled; tk2dSprite holds
// a colour. Nothing is drawn.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
    // Sent with the message when set.
    public object argument;

    void OnMouseDown()
    {
        if (!enabled)
            return;
        if (argument == null)
            targetObject.SendMessage(messageName);
        else
            targetObject.SendMessage(messageName, argument);
    }
}

public class tk2dSprite : MonoBehaviour
{
    public Color color { get; set; } = new Color(1, 1, 1, 1);
}

namespace tk2dRuntime.TileMap
{
    // The game only names this namespace in a using.
    internal static class Namespace { }
}
