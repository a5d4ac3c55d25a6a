/*
 * Waits one second and then loads the next scene. It loads MainScene when indexOfScene is 8 or
 * GlobalVariables.mainSceneToBeLoaded is set, and that flag also clears
 * MainSceneAlreadyLoadedOnce. Otherwise it loads build index indexOfScene + 1, so a stored 3 leads
 * to 4. The flag is cleared afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class TransitionSceneController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("waitForSecThenGoNextScene");
    }

    IEnumerator waitForSecThenGoNextScene() {
        yield return new WaitForSeconds(1);
        if (GameMenager.instance.indexOfScene == 8 || GlobalVariables.mainSceneToBeLoaded)
        {
             if (GlobalVariables.mainSceneToBeLoaded) {
                GameMenager.instance.MainSceneAlreadyLoadedOnce = false;
            }
            SceneManager.LoadScene("MainScene");

        }
        else
        {
            SceneManager.LoadScene(GameMenager.instance.indexOfScene + 1);
        }
        GlobalVariables.mainSceneToBeLoaded = false;
    }
}
