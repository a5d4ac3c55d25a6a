/*
 * Loads TransitionScene in place of all open scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class animatorController : MonoBehaviour
{
    public void GoNextScene()
    {        
        SceneManager.LoadScene("TransitionScene", LoadSceneMode.Single);
    } 
}
