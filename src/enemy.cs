/*
 * Handles objects that hit this collider. A "weight" is destroyed, a sound plays and the Score
 * text shows home.sc. A notification panel then says thanks; when home.level is 1 to 8 it next
 * shows a failure message, after which home.sc is zeroed and the active scene is reloaded. A
 * "link" is destroyed and home.sc drops by one, never below zero, and the Score text is refreshed.
 * Other tags are only logged. The shared state is the static fields on home: home.level is read,
 * and home.sc is read and written.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class enemy : MonoBehaviour
{
    public Text Score;
    public Text Notification;
    public GameObject Notificationpanel;
    public AudioSource gmover;
    /// <summary>
    /// Unity runs a collision message that returns IEnumerator as a coroutine, so the waits below
    /// pause only this handler, not the game.
    /// </summary>
    IEnumerator OnCollisionEnter2D(Collision2D col)
    {
        Debug.Log("hit enemy");
        if (col.gameObject.tag == "weight")
        {
            Debug.Log("hit weight");
            Destroy(col.gameObject);
            gmover.Play();
            // Score shows home.sc as it stands at impact; it is only zeroed later, just before the
            // reload.
            Score.text = home.sc+"";

            Notificationpanel.SetActive(true);
            Notification.text = ("Thanks for the food");
            // The thanks text stays for one second before the failure text replaces it.
            yield return new WaitForSeconds(1f);
            Notification.text = (string.Empty);
            // Each branch for levels 1 to 8 shows the same failure text and reloads the active
            // scene by name, which restarts it. Levels 1 and 2 wait two seconds between the
            // failure text and the reload, and levels 3 to 8 wait one, so the reload comes 3 s or
            // 2 s after impact.
            if (home.level == 1)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                // Zeroed before the reload, so the reloaded scene starts with home.sc at 0.
                home.sc = 0;
                yield return new WaitForSeconds(1f);
                Notificationpanel.SetActive(false);
                Notification.text = (string.Empty);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 2)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                home.sc = 0;
                yield return new WaitForSeconds(1f);
                Notification.text = (string.Empty);
                Notificationpanel.SetActive(false);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 3)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                home.sc = 0;
                Notification.text = (string.Empty);
                Notificationpanel.SetActive(false);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 4)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                home.sc = 0;
                Notification.text = (string.Empty);
                Notificationpanel.SetActive(false);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 5)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                home.sc = 0;
                Notification.text = (string.Empty);
                Notificationpanel.SetActive(false);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 6)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                home.sc = 0;
                Notification.text = (string.Empty);
                Notificationpanel.SetActive(false);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 7)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                home.sc = 0;
                Notification.text = (string.Empty);
                Notificationpanel.SetActive(false);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 8)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                home.sc = 0;
                Notification.text = (string.Empty);
                Notificationpanel.SetActive(false);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            // When home.level is outside 1 to 8 no branch runs, so the panel closes right after
            // the thanks message and the scene is not reloaded.
            Notificationpanel.SetActive(false);
        }
        else if (col.gameObject.tag == "link")
        {
            Debug.Log("hit ant");
            Destroy(col.gameObject);
            // The check keeps the value at or above zero: a hit at 3 gives 2, and a hit at 0
            // leaves it at 0.
            if (home.sc > 0)
                home.sc--;
            Score.text = home.sc+"";
        }
        yield return new WaitForSeconds(0);
    }
}
