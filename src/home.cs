using UnityEngine;

/// <summary>
/// The state that outlives scene loads: the score, the level being played and the highest unlocked
/// level.
/// </summary>
public class home : MonoBehaviour
{
    public static int sc;
    public static int level;
    public static int openlevel;
}
