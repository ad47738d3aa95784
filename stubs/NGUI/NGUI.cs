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

// The popup list and the toggle: a value that reports its changes.
public class ValueWidget<T> : MonoBehaviour
{
    public Action onChange;
    T current;

    public T value
    {
        get => current;
        set { if (!Equals(current, value)) { current = value; onChange?.Invoke(); } }
    }

    protected void Start() => onChange?.Invoke();
}

public class UIPopupList : ValueWidget<string>
{
    public List<string> items = new List<string>();
}

public class UIToggle : ValueWidget<bool> { }
