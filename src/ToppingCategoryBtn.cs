/*
 * Category button for the topping scene. It switches the category shown by
 * CheeseToppingSceneController. Any click also halts the topping tutorial's coroutines and resets
 * its counter, and stopTutorial hides the tutorial entirely.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ToppingCategoryBtn : MonoBehaviour, IPointerClickHandler
{
    public Topping_Category topping_category;
    public void ChangeCategory() {
        Camera.main.GetComponent<CheeseToppingSceneController>().ChangeCategory(topping_category);
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        Camera.main.GetComponent<CheeseToppingSceneController>().TutorialTopping.GetComponent<ToppingTutorial>().StopAllCoroutines();
        Camera.main.GetComponent<CheeseToppingSceneController>().TutorialTopping.GetComponent<ToppingTutorial>().counter = 0;
    }
    public void stopTutorial() {

        Camera.main.GetComponent<CheeseToppingSceneController>().TutorialTopping.GetComponent<ToppingTutorial>().stopAll();

    }
}
