// Stand-in for 2D Toolkit (tk2d): the button, sprite and text mesh the game's scripts call. Nothing is drawn.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public delegate void ButtonHandlerDelegate(tk2dButton source);

    public event ButtonHandlerDelegate ButtonDownEvent;
    public event ButtonHandlerDelegate ButtonUpEvent;

    void OnMouseDown()
    {
        if (enabled && ButtonDownEvent != null) ButtonDownEvent(this);
    }

    void OnMouseUp()
    {
        if (enabled && ButtonUpEvent != null) ButtonUpEvent(this);
    }
}

public class tk2dSprite : MonoBehaviour
{
    public string spriteName;
    public int SortingOrder;

    public void SetSprite(string name) { spriteName = name; }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
}
