/*
 * Acts on objects that hit this collider, which the log calls a boundary. A "weight" triggers the
 * gmover sound, shows the notification panel and is destroyed. When home.level is 1 to 8, a
 * failure message then shows for one second, after which the panel is hidden and the active scene
 * is reloaded. A "link" is only destroyed. Unlike the enemy handler, nothing here reads or changes
 * home.sc.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameover : MonoBehaviour
{
    public Text Notification;
    public GameObject Notificationpanel;
    public AudioSource gmover;
    /// <summary>
    /// Returning IEnumerator makes Unity run this collision message as a coroutine, so the
    /// one-second waits delay only this handler.
    /// </summary>
    IEnumerator OnCollisionEnter2D(Collision2D col)
    {
        Debug.Log("hit boundary");
        if (col.gameObject.tag == "weight")
        {
            gmover.Play();
            Debug.Log("hit weight gm");
            // The panel is shown and the weight removed before any wait, so the weight is gone
            // while the message is on screen.
            Notificationpanel.SetActive(true);
            Destroy(col.gameObject);
            // Levels 1 to 8 share the same steps: failure text for one second, panel hidden, text
            // cleared, then the active scene reloaded by name. There is no thanks message and no
            // change to home.sc, as the enemy handler has.
            if (home.level == 1)
            {
                Notification.text = ("You Failed!\n Try Again!!");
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
                Notificationpanel.SetActive(false);
                Notification.text = (string.Empty);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 3)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                Notificationpanel.SetActive(false);
                Notification.text = (string.Empty);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 4)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                Notificationpanel.SetActive(false);
                Notification.text = (string.Empty);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 5)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                Notificationpanel.SetActive(false);
                Notification.text = (string.Empty);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 6)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                Notificationpanel.SetActive(false);
                Notification.text = (string.Empty);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 7)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                Notificationpanel.SetActive(false);
                Notification.text = (string.Empty);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            else if (home.level == 8)
            {
                Notification.text = ("You Failed!\n Try Again!!");
                yield return new WaitForSeconds(1f);
                Notificationpanel.SetActive(false);
                Notification.text = (string.Empty);
                var scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
            // When home.level is outside 1 to 8, no branch runs and the panel is hidden at once
            // with no reload.
            Notificationpanel.SetActive(false);
        }
        else if (col.gameObject.tag == "link")
        {
            Debug.Log("hit ant gm");
            Destroy(col.gameObject);
            // The two-second wait only delays the end of this coroutine; nothing else happens
            // after it.
            yield return new WaitForSeconds(2);
        }
        yield return new WaitForSeconds(0);
        }
}
