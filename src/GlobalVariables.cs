/// <summary>
/// Flags that outlive scene loads.
/// </summary>
public static class GlobalVariables
{
    public static bool mainSceneToBeLoaded;
    public static bool mainsceneloaded;
    public static bool takeAnotherOrder;
}
