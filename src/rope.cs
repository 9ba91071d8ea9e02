using UnityEngine;

/// <summary>
/// Attaches the weight to the given rope link when the scene starts.
/// </summary>
public class rope : MonoBehaviour
{
    public weightscript cherry;
    public Rigidbody2D link;
    // Start is called before the first frame update
    void Start()
    {
        GenerateRope();

    }
    void GenerateRope()
    {
        cherry.ConnectRopeEnd(link);
    }
}
