using UnityEngine;

/// <summary>Levels 1 to 8 of GamePlay, each under its root L&lt;N&gt;.</summary>
public static partial class Levels
{
    public static void L1(Transform root) { }
    public static void L2(Transform root) { }
    public static void L3(Transform root) { }
    public static void L4(Transform root) { }
    public static void L5(Transform root) { }
    public static void L6(Transform root) { }
    public static void L7(Transform root) { }
    public static void L8(Transform root) { }
}
