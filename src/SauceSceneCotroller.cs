/*
 * Runs the sauce step. Start fills the table slots from the first sauce and sets up the tutorials,
 * and the player then drags each ingredient to the bowl. Ingredients that need cutting go through
 * the cutting panel first: GoToCutting spawns the first piece, putNextCutObjOnStand spawns each
 * later one, and AllCutted makes the cut ingredient draggable again. indexOfIngridient and
 * currentIngridient are the shared cursor these methods read. Once every ingredient is in, the
 * ladle and slider take over, and Mix fills the slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SauceSceneCotroller : MonoBehaviour
{
    public bool tutorialsEnabled = true;
    public GameObject bowl;
    public GameObject CuttingObjHolder;
    public Sauces sauces;
    public Sauce choosenSauce;
    public GameObject Scroll;
    public int indexOfIngridient;
    public List<GameObject> ingridientsOnTable;
    public Slider slider;
    public GameObject ladle;
    public List<GameObject> cuttingPrefabs;
    public List<GameObject> ForCutting;
    public GameObject fruitStand;
    public GameObject knife;
    public GameObject SauceBtnPrefab;
    public int indexForCut;
    /// <summary>
    /// Spawn point of the piece currently sliding onto the stand. Each spawn overwrites it, and the
    /// move coroutine reads it every frame, so a new spawn also changes the path of a piece still
    /// moving.
    /// </summary>
    Vector3 startPosOfNextFruit;
    public Ingridient currentIngridient;
    public GameObject ladleTutorial;
    public Color colorForFill;
    public GameObject cuttingPanel;
    public GameObject MakeSauce;
    public int activePanelIndex;
    public GameObject forwardBtn;
    public GameObject backBtn;
    public GameObject forwardBtnFinishedSauce;
    public GameObject Tutorial;
    public GameObject fillPoint;
    public GameObject fillPointAnimations;
    public GameObject CutTutorial;
    public Image imageAfterIngridientsInBowl;
    public List<GameObject> labelNames;
    private void Start()
    {

        // The GameMenager flag is cleared at the end of Start, so only this load sees it true
        // unless it is set again.
        if (!GameMenager.instance.TutorialEnabledOnMakeSauceScene)
        {
            tutorialsEnabled = false;
            Tutorial.GetComponent<IngridientTutorial>().tuorialInThisSceneEnabled = false;
            ladleTutorial.GetComponent<LadleTutorial>().tuorialInThisSceneEnabled = false;
            CutTutorial.GetComponent<CuttingTutorial>().tuorialInThisSceneEnabled = false;
        }

        Tutorial.GetComponent<IngridientTutorial>().startTutorial();
        // Aspect ratios between 0.73 and 0.77, such as 3:4 (0.75), raise the slider, the second
        // slot and its label by 120 local units. The slot's drag start position is then refreshed
        // to match the moved spot.
        if (Camera.main.aspect < 0.77 && Camera.main.aspect > 0.73)
        {
            slider.transform.localPosition = new Vector2(slider.transform.localPosition.x, slider.transform.localPosition.y + 120);
            ingridientsOnTable[1].transform.localPosition = new Vector2(ingridientsOnTable[1].transform. localPosition.x, ingridientsOnTable[1].transform.localPosition.y + 120);
            ingridientsOnTable[1].GetComponent<IngridientDragController>().startPos = ingridientsOnTable[1].transform.position;
            labelNames[1].transform.localPosition = new Vector2(labelNames[1].transform.localPosition.x, labelNames[1].transform.localPosition.y + 120);
        }
        // Stores this scene's build index, which the transition scene adds 1 to when it picks the
        // next scene.
        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;
        GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionHide");
        indexForCut = 0;
        MakeSauce.active = true;
        cuttingPanel.active = false;
        indexOfIngridient = 0;
        int counter = 0;
        // Every slot is hidden first, and the loop below reactivates one slot per ingredient of
        // the first sauce. The slot and label lists must therefore be at least as long as that
        // ingredient list.
        foreach (GameObject i in ingridientsOnTable)
        {
            i.active = false;
        }
        choosenSauce = sauces.sauces[0];

        currentIngridient = sauces.sauces[0].ingridients[0];

        foreach (Ingridient s in sauces.sauces[0].ingridients)
        {
            ingridientsOnTable[counter].active = true;
            ingridientsOnTable[counter].GetComponent<IngridientDragController>().RemainingCutts = s.intCuttingTimes;
            ingridientsOnTable[counter].GetComponent<IngridientDragController>().index = counter;
            ingridientsOnTable[counter].GetComponent<IngridientDragController>().ingridient = s;
            // Only the first ingredient starts draggable, and only if it needs no cutting. A cut
            // ingredient becomes draggable in AllCutted.
            if (counter == 0 && s.intCuttingTimes < 1)
            {
                ingridientsOnTable[counter].GetComponent<IngridientDragController>().enabledForDrag = true;
            }
            ingridientsOnTable[counter].GetComponent<Image>().sprite = s.tableSprite;
            labelNames[counter].transform.GetChild(0).gameObject.GetComponent<Text>().text = s.name;
                counter++;
        }

        Tutorial.GetComponent<IngridientTutorial>().setNewIngridientForTutorial(ingridientsOnTable[0].transform.position,fillPoint,true);

        GameMenager.instance.TutorialEnabledOnMakeSauceScene = false;
    }
    public void GoToMakeSauce() {
        MakeSauce.active = true;
        cuttingPanel.active = false;
    }
    /// <summary>
    /// Acts only once indexOfIngridient equals the chosen sauce's ingredient count, i.e. after the
    /// last ingredient.
    /// </summary>
    public void CheckIfAllIngridientsAreInBowl() {
        if (indexOfIngridient == choosenSauce.ingridients.Count)
        {
            Debug.Log("Napravljen sos");
            Tutorial.GetComponent<IngridientTutorial>().stopTutorial = true;
            slider.gameObject.active = true;
            ladle.GetComponent<Ladle>().fillreadyforMixing = true;
            ladle.GetComponent<Ladle>().learping = false;
            if (tutorialsEnabled)
            {
                ladleTutorial.transform.parent.gameObject.active = true;
                ladleTutorial.GetComponent<LadleTutorial>().startTutorial();
            }
        }
    }
    /// <summary>
    /// Each call adds 0.002, so about 500 calls take the slider from 0 to 1. Calls after that show
    /// the finished-sauce button and reset the ladle.
    /// </summary>
    public void Mix() {

        if (slider.value < 1)
        {
            slider.value += 0.002f;
            imageAfterIngridientsInBowl.GetComponent<Image>().enabled = true;
        }
        else {

            forwardBtnFinishedSauce.active = true;
            ladle.GetComponent<Ladle>().setonstart();
        }

    }
    /// <summary>
    /// Aims the ingredient tutorial at the slot at indexOfIngridient and tells it whether that
    /// ingredient still needs cutting and whether it is salt or pepper. Past the last slot it does
    /// nothing.
    /// </summary>
    public void moveTutorialToNextIngridient() {

        if (indexOfIngridient < ingridientsOnTable.Count)
        {
            if (ingridientsOnTable[indexOfIngridient].GetComponent<IngridientDragController>().RemainingCutts > 0)
            {
                Tutorial.GetComponent<IngridientTutorial>().cuttingFinished = false;
            }
            else
            {
                Tutorial.GetComponent<IngridientTutorial>().cuttingFinished = true;
            }

            if (ingridientsOnTable[indexOfIngridient].GetComponent<IngridientDragController>().salt_or_pepper)
            {
                Tutorial.GetComponent<IngridientTutorial>().salt_pepper = true;
                Tutorial.GetComponent<IngridientTutorial>().salt_pepperOnStart = true;
            }
            else
            {
                Tutorial.GetComponent<IngridientTutorial>().salt_pepper = false;
                Tutorial.GetComponent<IngridientTutorial>().salt_pepperOnStart = false;
            }

            Tutorial.GetComponent<IngridientTutorial>().setNewIngridientForTutorial(ingridientsOnTable[indexOfIngridient].transform.position, fillPoint, false);
        }
    }
    /// <summary>
    /// indexForCut is incremented before the check. With intCuttingTimes 3, GoToCutting spawns
    /// piece 0, the next two calls spawn pieces 1 and 2, and the third call finishes, so three
    /// pieces are cut in all.
    /// </summary>
    public void putNextCutObjOnStand() {
        indexForCut++;
        if (indexForCut < currentIngridient.intCuttingTimes)
        {
            GameObject g;
            // indexForCut is at least 1 here, so every piece after the first uses the horizontal
            // prefab whenever cutHorizontal is set.
            if (indexForCut > 0 && currentIngridient.cutHorizontal)
            {
                g = Instantiate(currentIngridient.prefabIfForCutHorizontal, GameObject.Find("Canvas/PanelCut").transform);
            }
            else {
                g = Instantiate(currentIngridient.prefabIfForCut, GameObject.Find("Canvas/PanelCut").transform);
            }
            g.transform.localScale = new Vector3(1, 1, 1);
            g.transform.position = CuttingObjHolder.transform.position;
            startPosOfNextFruit = g.transform.position;
            StartCoroutine("putFruitOnStandForCutting", g);
            knife.GetComponent<Knife>().forCut = g;
            // RemainingCutts falls by one with each spawned piece. moveTutorialToNextIngridient
            // reads it to tell whether cutting is done.
            ingridientsOnTable[indexOfIngridient].GetComponent<IngridientDragController>().RemainingCutts--;
        }
        else {
            knife.GetComponent<Knife>().horizontalCut = false;
            Debug.Log("Cutting finished");
            // On finishing, the slot is marked fully cut and its second child is shown if it has
            // one. The tutorial is then restarted at the slot, and AllCutted returns to the bowl
            // panel.
            ingridientsOnTable[indexOfIngridient].GetComponent<IngridientDragController>().RemainingCutts = 0;
            if (ingridientsOnTable[indexOfIngridient].transform.childCount>1) {
                ingridientsOnTable[indexOfIngridient].transform.GetChild(1).gameObject.active = true;
            }
            Tutorial.GetComponent<IngridientTutorial>().setNewIngridientForTutorial(ingridientsOnTable[indexOfIngridient].transform.position, fillPoint, true);
            Tutorial.GetComponent<IngridientTutorial>().startTutorial();
            AllCutted();

        }
    }
    /// <summary>
    /// Resets the piece counter and opens the cutting panel with the first piece, always from the
    /// non-horizontal prefab. The cutting tutorial is aimed at that piece's first pair of points,
    /// with its image hidden.
    /// </summary>
    public void GoToCutting() {
        indexForCut = 0;
        MakeSauce.active = false;
        cuttingPanel.active = true;
        knife.GetComponent<Knife>().horizontalCut = false;
        GameObject g = Instantiate(currentIngridient.prefabIfForCut, GameObject.Find("Canvas/PanelCut").transform);
        g.transform.localScale = new Vector3(1, 1, 1);
        Debug.Log("ROtate");
        knife.transform.Rotate(0,0,0);
        g.transform.position = CuttingObjHolder.transform.position;
        startPosOfNextFruit = g.transform.position;
        StartCoroutine("putFruitOnStandForCutting", g);
        knife.GetComponent<Knife>().forCut = g;

        CutTutorial.GetComponent<CuttingTutorial>().ChangePoints(g.GetComponent<ObjForCutting>().points[0].p1, g.GetComponent<ObjForCutting>().points[0].p2);
        CutTutorial.GetComponent<Image>().enabled = false;
    }
    /// <summary>
    /// Slides the piece toward the world origin. With the factor 1.8 it arrives after about 0.56 s
    /// and stays there for the rest of the one-second loop, because Vector3.Lerp clamps at 1.
    /// </summary>
    IEnumerator putFruitOnStandForCutting(GameObject g) {
        float moveTime = 0;
        while (moveTime < 1)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            g.transform.position = Vector3.Lerp(startPosOfNextFruit, new Vector3(0,0,0), moveTime*1.8f);

        }

        // The panel's ObjForCutting takes over the piece's cut points from index 0. The knife is
        // parented to the first start point and enabled to move and cut.
        GameObject pan =  GameObject.Find("Canvas/PanelCut");

        pan.GetComponent<ObjForCutting>().points = g.GetComponent<ObjForCutting>().points;
        pan.GetComponent<ObjForCutting>().index = 0;

        knife.transform.SetParent(pan.GetComponent<ObjForCutting>().points[0].p1.transform);

        knife.GetComponent<Knife>().moveenabled = true;
        knife.GetComponent<Knife>().pozicioniran = true;
        knife.GetComponent<Knife>().cuting_possible = true;
        knife.GetComponent<Knife>().StartCoroutine("SetToNextStartPoint");

    }
    /// <summary>
    /// Gives the slot its cut sprite, makes it draggable, sets the tutorial counter to 6 and
    /// returns to the bowl panel.
    /// </summary>
    public void AllCutted() {

        ingridientsOnTable[indexOfIngridient].GetComponent<Image>().sprite = currentIngridient.cuttedSprite;

        ingridientsOnTable[indexOfIngridient].GetComponent<IngridientDragController>().enabledForDrag = true;
        Tutorial.GetComponent<IngridientTutorial>().counter = 6;
        GoToMakeSauce();
    }
    public void Forward() {
        SceneManager.LoadScene("BakeAndSeasonings");
    }
    public void back() {
        Debug.Log("Trenutno se vratiti na mozete");
    }
    public void GoBackOnDoughStretchScene() {
        SoundManager.Instance.Play_ButtonClick();
        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene("MakeDough");
    }
}
