using UnityEngine;

/// <summary>
/// On each scene's Canvas: opens pop-ups and moves on to the next scene.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public void ShowPopUpMenu(GameObject popUp)
    {
        popUp.SetActive(true);
    }

    /// <summary>
    /// Goes through TransitionScene, as the end of the transition animation does.
    /// </summary>
    public void LoadNextScene()
    {
        GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<animatorController>().GoNextScene();
    }
}
