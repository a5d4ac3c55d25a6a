/*
 * Waits two and a half seconds after the scene starts, then loads the scene named by sceneToLoad.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroLoading : MonoBehaviour
{
    public string sceneToLoad = "Splash";
    
    private IEnumerator Start()
    {
        yield return new WaitForSeconds(2.5f);
        SceneManager.LoadScene(sceneToLoad);
    }

}
