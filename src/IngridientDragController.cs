using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// An ingredient on the table in MakeDough and MakeSauce. Only the ingredient whose turn it is
/// can be dragged, and released over the bowl it goes in and the next one's turn starts. In
/// MakeSauce a tap opens cutting, or puts salt or pepper over the bowl for the mill.
/// </summary>
public class IngridientDragController : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    public bool enabledForDrag;
    public int index;
    public int RemainingCutts;
    public Vector3 startPos;
    public Ingridient ingridient;
    public bool salt_or_pepper;
    bool overBowl;

    void Start()
    {
        startPos = transform.position;
    }

    bool isDough()
    {
        return SceneManager.GetActiveScene().name == "MakeDough";
    }

    int indexOfIngridient()
    {
        return isDough() ? Camera.main.GetComponent<DoughSceneController>().indexOfIngridient : Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient;
    }

    IngridientTutorial tutorial()
    {
        GameObject t = isDough() ? Camera.main.GetComponent<DoughSceneController>().Tutorial : Camera.main.GetComponent<SauceSceneCotroller>().Tutorial;
        return t.GetComponent<IngridientTutorial>();
    }

    bool canDrag()
    {
        return enabledForDrag && index == indexOfIngridient();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (canDrag())
        {
            // The hint pauses while the ingredient is dragged.
            tutorial().tutorialEnabled = false;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (canDrag())
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(pos.x, pos.y, startPos.z);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (canDrag())
        {
            tutorial().tutorialEnabled = true;
            if (overBowl)
            {
                putInBowl();
            }
            else
            {
                transform.position = startPos;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "fillRegion")
        {
            overBowl = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "fillRegion")
        {
            overBowl = false;
        }
    }

    /// <summary>
    /// In MakeSauce the current ingredient, tapped, is cut first if it has cuts left; salt or
    /// pepper goes over the bowl, where the mill grinds it.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (isDough() || index != indexOfIngridient())
        {
            return;
        }
        SauceSceneCotroller s = Camera.main.GetComponent<SauceSceneCotroller>();
        if (RemainingCutts > 0)
        {
            s.currentIngridient = ingridient;
            s.GoToCutting();
        }
        else if (salt_or_pepper && !GetComponent<SaltAndPepperController>().onRightPlaceForUse)
        {
            transform.position = s.fillPoint.transform.position;
            GetComponent<SaltAndPepperController>().onRightPlaceForUse = true;
            // The hint turns from tapping to circling.
            tutorial().salt_pepper = false;
        }
    }

    /// <summary>
    /// Called when the mill has made its laps: the salt or pepper is in the bowl.
    /// </summary>
    public void salt_pepper_finished()
    {
        GetComponent<SaltAndPepperController>().DisableAllStars();
        putInBowl();
    }

    void putInBowl()
    {
        enabledForDrag = false;
        gameObject.active = false;
        if (isDough())
        {
            DoughSceneController d = Camera.main.GetComponent<DoughSceneController>();
            d.indexOfIngridient++;
            if (d.indexOfIngridient < d.ingridientsOnTable.Count)
            {
                d.ingridientsOnTable[d.indexOfIngridient].GetComponent<IngridientDragController>().enabledForDrag = true;
            }
            d.moveTutorialToNextIngridient();
            d.CheckIfAllIngridientsAreInBowl();
        }
        else
        {
            SauceSceneCotroller s = Camera.main.GetComponent<SauceSceneCotroller>();
            s.indexOfIngridient++;
            if (s.indexOfIngridient < s.ingridientsOnTable.Count)
            {
                IngridientDragController next = s.ingridientsOnTable[s.indexOfIngridient].GetComponent<IngridientDragController>();
                // Ingredients to cut, and salt or pepper, become draggable only after cutting or grinding.
                next.enabledForDrag = next.RemainingCutts == 0 && !next.salt_or_pepper;
                s.currentIngridient = next.ingridient;
            }
            s.moveTutorialToNextIngridient();
            s.CheckIfAllIngridientsAreInBowl();
        }
    }
}
