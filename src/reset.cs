/*
 * Scene-loading actions: a synchronous reload of the current scene, an asynchronous load of a
 * build index with a progress bar, and quitting the application. LoadLevelPlay zeroes home.sc and
 * records the chosen level in home.level. It starts LoadLevel only when home.openlevel shows that
 * level unlocked. LoadLevel then shows the loading screen that Start hid and drives the slider and
 * percent text each frame until the load is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class reset : MonoBehaviour
{
    /// <summary>
    /// Set to home.openlevel on each LoadLevelPlay call; nothing in this class reads it.
    /// </summary>
    public int ol;
    public GameObject loadingscreen;
    public Text progresstext;
    public Slider slider;


    // Start is called before the first frame update
    void Start()
    {
        loadingscreen.SetActive(false);
    }
    public void Reloadlevel()
    {
        home.sc = 0;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    IEnumerator LoadLevel(int sceneindex)
    {
        loadingscreen.SetActive(true);
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneindex);
        while(!operation.isDone)
        {
            // Async progress stops at 0.9 until the scene activates, so dividing by 0.9 spreads 0
            // to 0.9 over 0 to 1. For example, 0.45 sets the bar to 0.5 and the text to 50%.
            float progress = Mathf.Clamp01(operation.progress / .9f);
            Debug.Log(progress);
            slider.value = progress;
            progresstext.text = Mathf.RoundToInt(progress * 100) + "%";
            // Yielding null resumes on the next frame, so the bar updates once per frame until the
            // load completes.
            yield return null;

        }
    }

    /// <summary>
    /// Scenes below 4 and scene 12 of the build list load without a check. Scenes 4 to 11, 13 and
    /// 14 map to levels 1 to 10 and load only when openlevel exceeds the level before it.
    /// </summary>
    public void LoadLevelPlay(int sceneindex)
    {
        ol = home.openlevel;
        Debug.Log("Openlevel home" + home.openlevel);
        home.sc = 0;
        // For example, scene 7 with openlevel 4 sets home.level to 4 and loads. With openlevel 3
        // it still sets home.level to 4 and zeroes home.sc but starts no load. Indices above 14
        // match no branch and load nothing.
        if (sceneindex < 4 || sceneindex == 12)
            StartCoroutine(LoadLevel(sceneindex));
        else if (sceneindex ==  4)
        {
            home.level = 1;
            StartCoroutine(LoadLevel(sceneindex));
        }
        else if (sceneindex ==  5)
        {
            home.level = 2;
           if (home.openlevel>1)
            StartCoroutine(LoadLevel(sceneindex));
        }
        else if (sceneindex ==  6)
        {
            home.level = 3;
            if (home.openlevel > 2)
                StartCoroutine(LoadLevel(sceneindex));
        }
        else if (sceneindex ==  7)
        {
            home.level = 4;
            if (home.openlevel > 3)
                StartCoroutine(LoadLevel(sceneindex));
        }
        else if (sceneindex ==  8)
        {
            home.level = 5;
            if (home.openlevel > 4)
                StartCoroutine(LoadLevel(sceneindex));
        }
        else if (sceneindex ==  9)
        {
            home.level = 6;
            if (home.openlevel > 5)
                StartCoroutine(LoadLevel(sceneindex));
        }
        else if (sceneindex == 10)
        {
            home.level = 7;
            if (home.openlevel > 6)
                StartCoroutine(LoadLevel(sceneindex));
        }
        else if (sceneindex == 11)
        {
            home.level = 8;
            if (home.openlevel > 7)
                StartCoroutine(LoadLevel(sceneindex));
        }
        else if (sceneindex == 13)
        {
            home.level = 9;
            if (home.openlevel > 8)
                StartCoroutine(LoadLevel(sceneindex));
        }
        else if (sceneindex == 14)
        {
            home.level = 10;
            if (home.openlevel > 9)
                StartCoroutine(LoadLevel(sceneindex));
        }

    }
    public void Quit()
    {
        Application.Quit();
    }
}
