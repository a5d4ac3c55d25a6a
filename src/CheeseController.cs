/*
 * Click handler for one cheese slot. If the cheese's video_unlocked is false, it becomes the scene
 * controller's currentCheese, the check mark moves onto this slot and the cheese hint image is
 * hidden. Otherwise, the cheese and this slot are handed to GameMenager as the item to unlock, and
 * MenuManager opens the PopUpVideo panel.
 */
using UnityEngine;

public class CheeseController : MonoBehaviour
{
    // Start is called before the first frame update

    public Cheese cheese;
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void  SetCurrentCheese() {
        //Change object on cheese scene
        SoundManager.Instance.Play_ButtonClick();
        if (cheese.video_unlocked == false)
        {
            Camera.main.GetComponent<CheeseToppingSceneController>().currentCheese = cheese;
            Camera.main.GetComponent<CheeseToppingSceneController>().checkedImage.transform.SetParent(this.gameObject.transform);
            // The check mark is parented to this slot and moved onto its first child, so the slot
            // needs at least one child.
            Camera.main.GetComponent<CheeseToppingSceneController>().checkedImage.transform.position = this.gameObject.transform.GetChild(0).transform.position;
            Camera.main.GetComponent<CheeseToppingSceneController>().TutorialCheeses.GetComponent<UnityEngine.UI.Image>().enabled = false;
            // Setting counter to 0 makes the running seven-second countdown start over, but only
            // while the hint object is active.
            if (Camera.main.GetComponent<CheeseToppingSceneController>().TutorialCheeses.active) { Camera.main.GetComponent<CheeseToppingSceneController>().TutorialCheeses.GetComponent<CheeseTutorial>().counter = 0; }
           


        }
        else
        {
            GameMenager.instance.currentCheeseToUnlock = cheese;
            GameMenager.instance.type = UnlockType.cheese;
            GameMenager.instance.toUnlockIfCheeseOrSeasoning = this.gameObject;
            GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(Camera.main.GetComponent<CheeseToppingSceneController>().PopUpVideo);

        }

    }
}
