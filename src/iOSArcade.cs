/*
 * Disables itself at Start, and every button query returns false whatever name is passed.
 */
using System;
using UnityEngine;

public class iOSArcade : MonoBehaviour
{

    private void Start()
    {
        // Disabling stops Unity calling LateUpdate; direct getButton calls still work.
        this.enabled = false;
    }

    public bool getButton(String button)
    {
        return false;
    }

    public bool getButtonDown(String button)
    {
        return false;
    }

    public bool getButtonUp(String button)
    {
        return false;
    }

    private void LateUpdate()
    {
    }

}
