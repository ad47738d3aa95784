// Stand-in for the NGUI UI library: widgets that hold what they show. The popup list and the toggle report a change
// to the handler the scene wires (onChange) once when they start and again each time their value changes.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
}

public class UIButton : MonoBehaviour { }
public class UIButtonKeys : MonoBehaviour { }

public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public Action onChange;
    string selection;

    public string value
    {
        get => selection;
        set { if (selection != value) { selection = value; onChange?.Invoke(); } }
    }

    void Start() => onChange?.Invoke();
}

public class UIToggle : MonoBehaviour
{
    public Action onChange;
    bool state;

    public bool value
    {
        get => state;
        set { if (state != value) { state = value; onChange?.Invoke(); } }
    }

    void Start() => onChange?.Invoke();
}
