/*
 * Decides at scene start how many levels are unlocked and makes the level buttons match. The count
 * is held both in the static home.openlevel and in PlayerPrefs under "openlevel". Start reconciles
 * the two by keeping the larger, unless the HasPlayed key is missing, in which case it resets the
 * count to 1 and writes that key. The result then sets which of the buttons for levels 2 to 10 are
 * interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class openlevels : MonoBehaviour
{
    /// <summary>
    /// Buttons run from level 2 to level 10; level 1 has no field here, so this script never locks
    /// it.
    /// </summary>
    public Button level2;
    public Button level3;
    public Button level4;
    public Button level5;
    public Button level6;
    public Button level7;
    public Button level8;
    public Button level9;
    public Button level10;
    public Text level2text, level3text, level4text, level5text, level6text, level7text, level8text, level9text, level10text;
    /// <summary>
    /// Working copies used only in Start to compare the saved count with the in-memory one.
    /// </summary>
    private int savedopenlevel,homeopenlevel;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Openlevel openelevel" + home.openlevel);
        // With no HasPlayed entry in PlayerPrefs, openlevel is forced to 1 and the flag is
        // written. The "openlevel" key itself is not saved until a later Start takes the else
        // branch.
        if(!PlayerPrefs.HasKey("HasPlayed"))
        {
            home.openlevel = 1;
            PlayerPrefs.SetInt("HasPlayed", 1);

        }
        else
        {
            // savedopenlevel defaults to 1 when nothing is saved, so the saved or in-memory value
            // always wins if it is larger.
            savedopenlevel = 1;
            // For example, saved 5 with in-memory 3 gives 5 in both PlayerPrefs and
            // home.openlevel; saved 2 with in-memory 4 writes 4 back and leaves home.openlevel at
            // 4.
            homeopenlevel=home.openlevel;
            if(PlayerPrefs.HasKey("openlevel"))
            savedopenlevel = PlayerPrefs.GetInt("openlevel");
            if(savedopenlevel>homeopenlevel)
            {
                PlayerPrefs.SetInt("openlevel", savedopenlevel);
                home.openlevel = savedopenlevel;
            }
            else
            {
                // In this branch the in-memory value is the larger or equal one, so writing it
                // keeps the stored count at the maximum of the two.
                PlayerPrefs.SetInt("openlevel", homeopenlevel);
            }

        }
        Debug.Log("Openlevel="+home.openlevel);
        // Each branch enables the buttons from level2 up to levelN for openlevel N and disables
        // the rest. For example, 4 makes level2 to level4 interactable and level5 to level10 not.
        // The branches are not in numeric order. A value outside 1 to 10 matches none of them,
        // which leaves every button as it was set in the scene.
        if (home.openlevel==8)
        {
            level2.interactable = true;
            level3.interactable = true;
            level4.interactable = true;
            level5.interactable = true;
            level6.interactable = true;
            level7.interactable = true;
            level8.interactable = true;
            level9.interactable = false;
            level10.interactable = false;
        }
        else if (home.openlevel==7)
        {
            level2.interactable = true;
            level3.interactable = true;
            level4.interactable = true;
            level5.interactable = true;
            level6.interactable = true;
            level7.interactable = true;
            level8.interactable = false;
            level9.interactable = false;
            level10.interactable = false;
        }
        else if (home.openlevel==6)
        {
            level2.interactable = true;
            level3.interactable = true;
            level4.interactable = true;
            level5.interactable = true;
            level6.interactable = true;
            level7.interactable = false;
            level8.interactable = false;
            level9.interactable = false;
            level10.interactable = false;
        }
        else if (home.openlevel==5)
        {
            level2.interactable = true;
            level3.interactable = true;
            level4.interactable = true;
            level5.interactable = true;
            level6.interactable = false;
            level7.interactable = false;
            level8.interactable = false;
            level9.interactable = false;
            level10.interactable = false;
        }
        else if (home.openlevel==4)
        {
            level2.interactable = true;
            level3.interactable = true;
            level4.interactable = true;
            level5.interactable = false;
            level6.interactable = false;
            level7.interactable = false;
            level8.interactable = false;
            level9.interactable = false;
            level10.interactable = false;
        }
        else if (home.openlevel==3)
        {
            level2.interactable = true;
            level3.interactable = true;
            level4.interactable = false;
            level5.interactable = false;
            level6.interactable = false;
            level7.interactable = false;
            level8.interactable = false;
            level9.interactable = false;
            level10.interactable = false;
        }
        else if(home.openlevel==2)
        {
            level2.interactable = false;
            level2.interactable = true;
            level3.interactable = false;
            level4.interactable = false;
            level5.interactable = false;
            level6.interactable = false;
            level7.interactable = false;
            level8.interactable = false;
            level9.interactable = false;
            level10.interactable = false;
        }
        else if(home.openlevel==1)
        {
            level2.interactable = false;
            level3.interactable = false;
            level4.interactable = false;
            level5.interactable = false;
            level6.interactable = false;
            level7.interactable = false;
            level8.interactable = false;
            level9.interactable = false;
            level10.interactable = false;
        }
        else if (home.openlevel == 9)
        {
            level2.interactable = true;
            level3.interactable = true;
            level4.interactable = true;
            level5.interactable = true;
            level6.interactable = true;
            level7.interactable = true;
            level8.interactable = true;
            level9.interactable = true;
            level10.interactable = false;
        }
        else if (home.openlevel == 10)
        {
            level2.interactable = true;
            level3.interactable = true;
            level4.interactable = true;
            level5.interactable = true;
            level6.interactable = true;
            level7.interactable = true;
            level8.interactable = true;
            level9.interactable = true;
            level10.interactable = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
