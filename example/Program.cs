// The start: does the host's part. It loads a scene (default "Menu") and plays the commands read from standard
// input, one a line and each a frame of 1/60 s, printing after each what the scene shows (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Register();
PhoneActivity.current.sensor = true;
Host.Load(args.Length > 0 ? args[0] : "Menu");
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    string[] word = line.Trim().Split(' ');
    float[] number = word.Skip(1).Select(n => float.TryParse(n, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray();
    string rest = string.Join(" ", word.Skip(1));
    int frames = 1;
    switch (word[0])
    {
        case "down": Host.Press(Enum.Parse<KeyCode>(rest)); break;
        case "up": Host.Release(Enum.Parse<KeyCode>(rest)); break;
        case "click": Scenes.clicks[rest](); break;
        case "pick": GameObject.Find("ControlModeList").GetComponent<UIPopupList>().value = rest; break;
        case "axis": Host.SetAxis(word[1], number[1]); break;
        case "look": Scenes.Look(number[0], number[1], number[2]); break;
        case "wait": frames = (int)number[0]; break;
    }
    for (int i = 0; i < frames && !Host.quit; i++) Host.Frame();
    Console.WriteLine(Scenes.Show());
}
