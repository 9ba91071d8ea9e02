using UnityEngine;

/// <summary>
/// The weight that hangs from the rope.
/// </summary>
public class weightscript : MonoBehaviour
{
    /// <summary>
    /// Joins the weight to the rope's end link with a hinge.
    /// </summary>
    public void ConnectRopeEnd(Rigidbody2D endRB)
    {
        HingeJoint2D joint = gameObject.AddComponent<HingeJoint2D>();
        joint.connectedBody = endRB;
    }
}
