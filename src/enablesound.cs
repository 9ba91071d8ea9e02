/*
 * Switches a set of AudioSources on or off and keeps that choice in the static ismute flag, which
 * outlives this component. On each scene start, Start reapplies the flag and shows whichever of
 * the mute or unmute objects matches it. setmute and setunmute change the flag and the sources.
 */
using UnityEngine;

public class enablesound : MonoBehaviour
{
    public GameObject mute,unmute;
    public AudioSource[] audi;
    /// <summary>
    /// Static, so the choice survives scene loads within the same run.
    /// </summary>
    public static bool ismute;
    // Start is called before the first frame update
    void Start()
    {
        if (ismute)
        {
            for (int i = 0; i < audi.Length; i++)
            {
                audi[i].enabled = false;
            }
            unmute.SetActive(true);
            mute.SetActive(false);
        }
        else
        {
            for (int i = 0; i < audi.Length; i++)
            {
                audi[i].enabled = true;
            }
            unmute.SetActive(false);
            mute.SetActive(true);
        }
    }
    public void setmute()
    {
        ismute = true;
        for (int i = 0; i < audi.Length; i++)
        {
            audi[i].enabled = false;
        }
    }

    public void setunmute()
    {
        ismute = false;
        for (int i = 0; i < audi.Length; i++)
        {
            audi[i].enabled = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
