/*
 * Button handler for one seasoning. A click either selects it in the
 * Baking_Seasoning_SceneController on the main camera or, when video_locked is set, opens the
 * unlock popup.
 */
using UnityEngine;
using UnityEngine.UI;
public class SeasoningsController : MonoBehaviour
{
    public Seasoning seasoning;
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    public void setCurrentSeasoning() {

        SoundManager.Instance.Play_ButtonClick();

        // An unlocked seasoning becomes current, the tutorial image is hidden, and the checked
        // mark moves under this button onto its first child. An active tutorial also has its
        // counter reset to 0.
        if (!seasoning.video_locked)
        {
            Camera.main.GetComponent<Baking_Seasoning_SceneController>().currentSeasoning = seasoning;
            Camera.main.GetComponent<Baking_Seasoning_SceneController>().seassoningTutorial.GetComponent<Image>().enabled = false;
            Camera.main.GetComponent<Baking_Seasoning_SceneController>().checkedImage.transform.SetParent(this.gameObject.transform);
            Camera.main.GetComponent<Baking_Seasoning_SceneController>().checkedImage.transform.position = this.gameObject.transform.GetChild(0).transform.position;
            if (Camera.main.GetComponent<Baking_Seasoning_SceneController>().seassoningTutorial.active)
            {
                Camera.main.GetComponent<Baking_Seasoning_SceneController>().seassoningTutorial.GetComponent<CheeseTutorial>().counter = 0;
            }
        }
        else
        {
            // A locked seasoning is stored in GameMenager, with its unlock type and this button,
            // before the video popup is shown.
            GameMenager.instance.currentSeasoningToUnlock = seasoning;
            GameMenager.instance.type = UnlockType.seasoning;
            GameMenager.instance.toUnlockIfCheeseOrSeasoning = this.gameObject;
            GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(Camera.main.GetComponent<Baking_Seasoning_SceneController>().popUpVideo);



        }
    }
}
