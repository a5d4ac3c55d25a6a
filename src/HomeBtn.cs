/*
 * Clears GameMenager's MainSceneAlreadyLoadedOnce flag, then loads MainScene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeBtn : MonoBehaviour {

  public void GoToMainScene () {
    GameMenager.instance.MainSceneAlreadyLoadedOnce = false;
    SceneManager.LoadScene ("MainScene");
  }
}
