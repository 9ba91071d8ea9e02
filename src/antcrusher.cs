/*
 * Each frame, finds the 2D collider under the mouse pointer, logs its name, and destroys its
 * object if it is tagged "link". No mouse button is checked.
 */
using UnityEngine;

public class antcrusher : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        Vector3 playerspot=Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D hit2D=Physics2D.Raycast(new Vector2(playerspot.x,playerspot.y),Vector2.zero);
        if(hit2D!=null&&hit2D.collider!=null)
        {
            Debug.Log("I'm hitting " + hit2D.collider.name);
            if(hit2D.collider.tag == "link")
            {
                Destroy(hit2D.collider.gameObject);
            }
        }
    }
}
