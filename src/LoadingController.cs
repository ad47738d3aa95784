/*
 * Shows loading progress: the slider starts at zero, a logo sprite is picked at random, and each
 * frame the loader's progress is copied into the slider while a loader is set.
 */
using UnityEngine;

public class LoadingController : MonoBehaviour 
{
    public UISlider slider;
    public LoadingScene loader;
    public UISprite sprite;

    static string[] arts = {
                              "500px-Mitsubishi_logo.svg",
							  "Nissan+Logo+2",
                              };

    void Start()
    {
        slider.value = 0.0f;
        // Random.Range with int arguments excludes the upper bound, so the index is 0 or 1.
        sprite.spriteName = arts[Random.Range(0, arts.Length )]; 
    }

    void Update()
    {
        if (loader != null)
        {
            slider.value = loader.getProgress();
        }
    }
}
