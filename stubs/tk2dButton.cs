// Small working replacement for the 2D Toolkit button (not 2D Toolkit itself): a tap while it is
// enabled sends messageName to targetObject; a disabled button ignores taps.
using UnityEngine;

public class tk2dButton : Behaviour
{
    public GameObject targetObject;
    public string messageName;

    private void OnMouseUp()
    {
        if (enabled)
            targetObject.SendMessage(messageName);
    }

    public override string ToString()
    {
        return base.ToString() + ", sends " + messageName + " to " + targetObject;
    }
}

// Scene5 imports this namespace; nothing of it is used.
namespace tk2dRuntime.TileMap
{
}
