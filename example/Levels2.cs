using UnityEngine;

/// <summary>Levels 9 to 15 of GamePlay, each under its root L&lt;N&gt;.</summary>
public static partial class Levels
{
    public static void L9(Transform root) { }
    public static void L10(Transform root) { }
    public static void L11(Transform root) { }
    public static void L12(Transform root) { }
    public static void L13(Transform root) { }
    public static void L14(Transform root) { }
    public static void L15(Transform root) { }
}
