/*
 * Menu entry for one topping. Start writes the topping name into the text under child 1's first
 * child, and a click either selects the topping or opens the unlock popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ToppingChooseFromMenuBtn : MonoBehaviour
{
    public Topping topping;
    void Start()
    {
        transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().text = topping.name;
    }
    public void TakeThisTopping() {
        // The tutorial is stopped only in the CheesesAndToppings scene, and only when its
        // controller is on the main camera.
        if (SceneManager.GetActiveScene().name == "CheesesAndToppings"&& Camera.main.GetComponent<CheeseToppingSceneController>() != null)
        {
            Camera.main.GetComponent<CheeseToppingSceneController>().TutorialTopping.GetComponent<ToppingTutorial>().stopAll();
        }

        SoundManager.Instance.Play_ButtonClick();

        // When video_unlocked is false, the topping is selected and the checked mark moves onto
        // this button. When it is true, the topping, unlock type and button are stored in
        // GameMenager and the video popup is shown.
        if (!topping.video_unlocked)
        {
            Camera.main.GetComponent<CheeseToppingSceneController>().currentTopping = topping;
            Camera.main.GetComponent<CheeseToppingSceneController>().checkedImage.transform.SetParent(this.gameObject.transform);
            Camera.main.GetComponent<CheeseToppingSceneController>().checkedImage.transform.position = this.gameObject.transform.GetChild(0).transform.position;
        }
        else {

            GameMenager.instance.currentToppingToUnlock = topping;
            GameMenager.instance.type = UnlockType.topping;
            GameMenager.instance.toUnlockIfCheeseOrSeasoning = this.gameObject;
            GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(Camera.main.GetComponent<CheeseToppingSceneController>().PopUpVideo);

        }
    }
}
