/*
 * Each click advances to the next color in availableColors, wrapping to the first after the last,
 * and applies it to the material.
 */
using UnityEngine;

public class ColorPicker : MonoBehaviour
{
    public Material material;
    public Color[] availableColors;

    public int currentColor;

	public void OnClick () 
    {
        currentColor++;
        if (currentColor > availableColors.Length - 1) currentColor = 0;
        material.color = availableColors[currentColor];
	}
}
