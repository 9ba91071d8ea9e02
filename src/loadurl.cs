/*
 * Opens a fixed web address through Application.OpenURL whenever loadurlx is called.
 */
using UnityEngine;
public class loadurl : MonoBehaviour
{
    public void loadurlx()
    {
        Application.OpenURL("https://youtu.be/gXNTaqWt5lg");
    }
}
