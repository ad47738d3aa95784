/// <summary>
/// Settings that carry from scene to scene.
/// </summary>
public static class CurrentSettings
{
    public static int controlMode;
    public static int vehicleSelected;
    public static bool toggleAutoShift;
    public static int currentGear;
    public static string broadcast = string.Empty;
}
