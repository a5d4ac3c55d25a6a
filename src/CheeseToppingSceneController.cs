/*
 * Runs the scene where toppings and then cheeses are placed on the pizza. Start reads shared
 * GameMenager state (shape, dough colour, texture, masks, last scene index), builds the category
 * buttons, and either empties the pizza's lists or, after a return from a later scene, switches to
 * cheeses and redraws saved toppings. The active panel decides whether a click in Update places
 * currentTopping or currentCheese. Each placement spawns a prefab under pizza and appends a record
 * with its local position to GameMenager.instance.pizza; initToppingsIfBackFromBakeScene redraws
 * from these records.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CheeseToppingSceneController : MonoBehaviour
{
    /// <summary>
    /// Set by CheeseController; ChangeToToppingsPanel replaces it with an empty Cheese whose prefab
    /// is null, so putCheeseOnPizza places nothing until a cheese is picked again.
    /// </summary>
    public Cheese currentCheese;
    /// <summary>
    /// ChangeCategory sets this to null, so putToppingOnPizza's null check blocks placement until a
    /// topping is chosen again.
    /// </summary>
    public Topping currentTopping;
    /// <summary>
    /// Both fields are replaced in InitTexturesForPizzaShapes when a shape matches; every placed
    /// item becomes a child of pizza.
    /// </summary>
    public GameObject pizzaParent;
    public GameObject pizza;
    /// <summary>
    /// Update only places items while the matching flag is true; no method in this class sets
    /// either flag.
    /// </summary>
    public bool cheeseCanBePuttedOnPizza = false;
    public bool toppingsCanBePuttedOnPizza = false;
    public Cheeses cheeses;
    public Toppings toppings;
    public GameObject meatBtnCat;
    public GameObject checkedImage;
    public GameObject toppingPrefab;
    public GameObject toppingsPanel;
    public GameObject cheesesPanel;
    public GameObject categoryBtnsToppings;
    public GameObject toppingMenuBtnPrefab;
    public GameObject cheesesHolder;
    [Header("Scrolls")]
    public GameObject scrollMeat;
    public GameObject scrollVege;
    public GameObject scrollSea;
    public bool tutorialsEnabled = true;
    /// <summary>
    /// Each flag is set once its category's buttons exist, so revisiting a category does not build
    /// them twice.
    /// </summary>
    bool meatLoaded = false;
    bool vegeLoaded = false;
    bool seaLoaded = false;
    public GameObject activeScroll;
    public GameObject maska;
    public GameObject CanvasMachine;
    public List<GameObject> shapes;
    public List<GameObject> cheesesOnTable;
    public GameObject TutorialTopping;
    public GameObject TutorialCheeses;
    public GameObject PopUpVideo;
    public List<GameObject> cheesesLabelsNames;

    void Start()
    {
       
        //Init tutorials enable for all scenes
        if (GameMenager.instance.TutorialEnabledOnCheeseAndToppingsScene == false)
        {
            // Clearing the enable flag on both tutorial components keeps their hints from playing
            // for this visit.
            tutorialsEnabled = false;
            TutorialTopping.GetComponent<ToppingTutorial>().tuorialInThisSceneEnabled = false;
            TutorialCheeses.GetComponent<CheeseTutorial>().tuorialInThisSceneEnabled = false;
        }
        //Prepare for seasonings start
        GameMenager.instance.pizza.seasoning = new List<Seasoning>();
        // The transition object is found by this path each time the scene starts, so it must exist
        // under that name.
        GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionHide");
        //Chage pizza texture on screet if is changed
        if (GameMenager.instance.textura != null) { pizza.GetComponent<RawImage>().texture = GameMenager.instance.textura; }

        //Make toppings menu btns for every category
        makeCategoriesBtns();
        //Init chosed pizza shape mask and picked sauce colour
        InitTexturesForPizzaShapes();
        //Revert that tutorial for toppings annd cheddeer should be played only ones
        GameMenager.instance.TutorialEnabledOnCheeseAndToppingsScene = false;
        //If player came to cheese and topping menu e that means one of these case;
        //Right pizza dough and ingridinets on it
        //Player want to change topping on pizza plc prepare list for toppings and cheeses on pizza otherwise pizza should be empty
        if (GameMenager.instance.indexOfScene>SceneManager.GetActiveScene().buildIndex)
        {
            // indexOfScene still holds the previous scene's build index; a larger value means a
            // return from a later scene. For example, last index 4 and this scene 3 keeps the
            // saved toppings, empties cheeses and opens the cheese panel.
            ChangeToCheesePanel();
            GameMenager.instance.pizza.cheeses =new List<Cheese>();
            initToppingsIfBackFromBakeScene();
        }
        else
        {
            // Arriving from an earlier scene starts the pizza with no toppings and no cheeses.
            GameMenager.instance.pizza.toppings = new List<Topping>();
            GameMenager.instance.pizza.cheeses = new List<Cheese>();
        }
        //Change index of scene to know back for the nextScene.
        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;
    }

    //Change masks and actve on of shapes
    private void InitTexturesForPizzaShapes()
    {
        // Every shape whose name matches is switched on, and the last match becomes pizzaParent.
        // With no match, the assigned pizza and pizzaParent stay as they were.
        foreach (GameObject shape in shapes) {
            // A shape object's name must equal the lowercased text of pizza.shape for it to be
            // picked.
            if (GameMenager.instance.pizza.shape.ToString().ToLower() == shape.name) {
                pizzaParent = shape;
                //sauce
                pizza = shape.transform.GetChild(0).transform.GetChild(0).gameObject;
                //sauce clours
                shape.GetComponent<UnityEngine.UI.Image>().color = GameMenager.instance.pizza.dough.color;
                // The dough colour tints both the shape image and the sauce image.
                pizza.GetComponent<RawImage>().color = GameMenager.instance.pizza.dough.color;
                //enable shape
                shape.active = true;
               
            }
        }
        // The texture goes on the sauce, the mask on its parent and ShapeMask on its grandparent.
        // When a shape matched, that grandparent is the shape itself.
        pizza.GetComponent<UnityEngine.UI.RawImage>().texture = GameMenager.instance.textura;
        pizza.transform.parent.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = GameMenager.instance.mask;
        pizza.transform.parent.transform.parent.gameObject.GetComponent<UnityEngine.UI.Image>().sprite= GameMenager.instance.ShapeMask;

    }

    /// <summary>
    /// Runs every frame but acts only on the frame the left button goes down.
    /// </summary>
    void Update()
    {
        //Placce on pizza cheese or topping depending on selected panel
        if (Input.GetMouseButtonDown(0))
        {
            // The click's screen point is turned into a world point, and the item is placed there.
            if (toppingsPanel.active && toppingsCanBePuttedOnPizza)
            {
                putToppingOnPizza(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            }
            else if (cheesesPanel.active && cheeseCanBePuttedOnPizza && currentCheese.name != "")
            {
                Debug.Log("STAVILI SIR");
                putCheeseOnPizza(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            }

        }
    }
    /// <summary>
    /// Slots are filled in list order, and cheeses beyond cheesesOnTable.Count are skipped.
    /// cheesesLabelsNames needs as many entries as there are filled slots.
    /// </summary>
    public void initCheeses() {
        int i = 0;
        //Init cheeses for cheeese menu;
        foreach (Cheese cheese in cheeses.cheeses) {
            if (i < cheesesOnTable.Count)
            {
                cheesesOnTable[i].GetComponent<CheeseController>().cheese = cheese;
                cheesesOnTable[i].GetComponent<UnityEngine.UI.Image>().sprite = cheese.MenuSprite;
                cheesesLabelsNames[i].active = true;
                cheesesLabelsNames[i].transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Text>().text = cheese.name;
                i++;
            }
        }
    }
    public void putCheeseOnPizza(Vector3 pos) {
        // Placement needs a named cheese, the cheese panel shown, the cheese below its limit in
        // GameMenager, and a prefab.
        if (currentCheese.name != "" && cheesesPanel.active == true && GameMenager.instance.checkIfMaxNumberOfCheese(currentCheese.name) == false &&currentCheese.prefab!=null)
        {
            SoundManager.Instance.Play_ButtonClick2();
            TutorialCheeses.GetComponent<CheeseTutorial>().stopTutorial = true;

            // The copy is parented to pizza without keeping world position, then moved to the
            // click point.
            GameObject spr = Instantiate(currentCheese.prefab, pizza.transform, false);
            spr.GetComponent<UnityEngine.UI.Image>().sprite = currentCheese.OnPizzaSprite;
            spr.transform.position = new Vector3(pos.x, pos.y, 0);
            // A new Cheese record is stored rather than currentCheese itself. It holds only name,
            // on-pizza sprite and position, which is all the redraw reads.
            Cheese newCheese = new Cheese();
            newCheese.name = currentCheese.name;
            newCheese.OnPizzaSprite = currentCheese.OnPizzaSprite;
            newCheese.posOnPizza = new Vector3(pos.x, pos.y, 0);
            // The value kept is the position local to pizza, because the redraw restores it
            // through localPosition.
            newCheese.posOnPizza = spr.transform.localPosition;
            GameMenager.instance.pizza.cheeses.Add(newCheese);
            spr.GetComponent<UnityEngine.UI.Image>().preserveAspect = true;
            // Cheeses are scaled 1.4 after placing; the redraw uses the same scale.
            spr.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
             
            // The first cheese placed turns the cheese hint off for the rest of this visit to the
            // panel.
            if (TutorialCheeses.active) {
                TutorialCheeses.GetComponent<CheeseTutorial>().stopTutorial = true;
                TutorialCheeses.active = false;
            }
        }
    }
    public void putToppingOnPizza(Vector3 pos) {
        Debug.Log("POS: " + pos.x +"  "+ pos.y);
        // Same gate as cheeses: a chosen, named topping with a prefab, the toppings panel shown,
        // and the topping below its limit.
        if (currentTopping!=null && currentTopping.name != "" && toppingsPanel.active == true && GameMenager .instance.checkIfMaxNumberOfTopping(currentTopping.name)==false && currentTopping.prefab != null)
        {   
            SoundManager.Instance.Play_ButtonClick2();
            TutorialTopping.GetComponent<ToppingTutorial>().stopTutorial = true;
            GameObject spr = Instantiate(currentTopping.prefab, pizza.transform, false);
            spr.GetComponent<UnityEngine.UI.Image>().sprite = currentTopping.OnPizzaSprite;
            spr.transform.position = new Vector3(pos.x, pos.y, 0);
            Topping topping = new Topping();
            topping.name = currentTopping.name;
            topping.OnPizzaSprite = currentTopping.OnPizzaSprite;
            topping.posOnPizza = new Vector3(pos.x, pos.y, 0);
            topping.posOnPizza = spr.transform.localPosition;
            // Small sprites are enlarged on each side independently. A side of 17 to 32 pixels is
            // doubled, and 16 or less is tripled. For example, a 24 by 40 sprite gets width 48 and
            // keeps the prefab's height.
            Vector2 origSize = spr.GetComponent<RectTransform>().sizeDelta;
            Vector2 spriteBounds = currentTopping.OnPizzaSprite.textureRect.size;
            float sizeXMulti = origSize.x;
            float sizeYMulti = origSize.y;
            bool resized =false;
            if (spriteBounds.x <= 32 && spriteBounds.x > 16) { sizeXMulti = spriteBounds.x * 2; resized = true; }
            else if (spriteBounds.x <= 16)
            { //ovo su sjemenke
                sizeXMulti = spriteBounds.x * 3;
                resized = true;
            }
            if (spriteBounds.y <= 32 && spriteBounds.y > 16) { sizeYMulti = spriteBounds.y * 2; resized = true; }
            else if (spriteBounds.y <= 16)
            {//ovo su sjemenke
                sizeYMulti = spriteBounds.y * 3;
                resized = true;
            }
          
            // A side larger than 32 px keeps the prefab's size, so a sprite larger on both sides
            // keeps it whole.
            if (resized)
            {
                spr.GetComponent<RectTransform>().sizeDelta = new Vector2(sizeXMulti , sizeYMulti);
            }
            else
            {
                spr.GetComponent<RectTransform>().sizeDelta = origSize;
            }
            GameMenager.instance.pizza.toppings.Add(topping);
            // Only the topping named "egg" gets scale 3; all others get 1.4, matching the redraw.
            if (topping.name == "egg")
            {
                spr.transform.localScale = new Vector3(3, 3, 3);

            }
            else
            {
                spr.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            }
            spr.GetComponent<UnityEngine.UI.Image>().preserveAspect = true;

            // Resetting the topping hint's counter while it is shown restarts its wait after each
            // placement.
            if (TutorialTopping.active) { TutorialTopping.GetComponent<ToppingTutorial>().counter = 0; }
        }
     }

    /// <summary>
    /// The lock markers are set first, then the slots are filled from the cheese list.
    /// </summary>
    public void ChangeToCheesePanel() {
        ShowLockADForCheesesThetAreLocked();
        toppingsPanel.active = false;
        cheesesPanel.active = true;
        currentTopping = new Topping();
        // pizzaParent moves into whichever panel is shown, so the pizza stays visible when the
        // other panel is hidden.
        pizzaParent.transform.SetParent(cheesesPanel.transform);
        //Add cheeses at cheeses panel
        initCheeses();
        //Enable cheese tutorial ta hide behind cheese prefabs.
        TutorialCheeses.transform.SetSiblingIndex(cheesesPanel.transform.childCount - 1);
        // The countdown runs on the CheeseTutorial component, so that component's own
        // StopAllCoroutines can end it.
        TutorialCheeses.GetComponent<CheeseTutorial>().StartCoroutine("waitFor7sec");
    }
    /// <summary>
    /// Lock markers are matched to cheeses by position, so cheesesHolder needs at least as many
    /// children as the cheese list has entries.
    /// </summary>
    public void ShowLockADForCheesesThetAreLocked() {
        int i = 0;
        List<GameObject> list = new List<GameObject>();
        foreach (Transform child in cheesesHolder.transform)
        {
            list.Add(child.gameObject);
        }
        foreach (Cheese cheese in cheeses.cheeses) {
            if (cheese.video_unlocked)
            {
                // The first child of each slot is its lock marker, shown for cheeses whose
                // video_unlocked is true.
                list[i].transform.GetChild(0).gameObject.active = true;
                list[i].GetComponent<CheeseController>().cheese.video_unlocked = true;
            }
            i++;
        }
        
    }
    /// <summary>
    /// Resetting currentCheese to an empty Cheese keeps clicks on the toppings panel from placing a
    /// cheese.
    /// </summary>
    public void ChangeToToppingsPanel() {
        toppingsPanel.active = true;
        cheesesPanel.active = false;
        currentCheese = new Cheese();
        pizzaParent.transform.SetParent(toppingsPanel.transform);
    }
    /// <summary>
    /// An ad is requested on every call, before either branch.
    /// </summary>
    public void forward()
    {
        //Show ad if it it not show autmaticly
        UIData._Instance.ShowAd("show");
        // From toppings this goes to the cheese panel; from cheeses it loads the bake and
        // seasoning scene.
        if (toppingsPanel.active)
        {
            SoundManager.Instance.Play_ButtonClick();
            toppingsPanel.active = false;
            cheesesPanel.active = true;
            ChangeToCheesePanel();
        }
        else
        {
            SoundManager.Instance.Play_ButtonClick();
            SceneManager.LoadScene("BakeAndSeasonings");
        }
    }
    /// <summary>
    /// From cheeses this returns to toppings; from toppings it loads the sauce painting scene.
    /// </summary>
    public void back()
    {
        UIData._Instance.ShowAd("show");
        if (cheesesPanel.active) {
            SoundManager.Instance.Play_ButtonClick();
            // The check mark leaves the cheese slot and goes first among the toppings panel's
            // siblings, so it is drawn beneath them.
            checkedImage.transform.SetParent(toppingsPanel.transform.parent);
            checkedImage.transform.SetSiblingIndex(0);
            toppingsPanel.active = true;
            cheesesPanel.active = false;
            // Every placed topping and cheese is removed here before the saved toppings are
            // redrawn.
            foreach (Transform child in pizza.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
            // The cheeses are left on the cheese panel, as on coming back from baking, so only the
            // saved toppings come back in the redraw.
            GameMenager.instance.pizza.cheeses = new List<Cheese>();
            initToppingsIfBackFromBakeScene();
            ChangeToToppingsPanel();

        }
        else
        {
            SoundManager.Instance.Play_ButtonClick();
            SceneManager.LoadScene("PaintWithSauce");
        }
    }

    //Chage activeScroll  from Meat,Vegetables and Seafood
    public void ChangeCategoryMeat(Topping_Category tc)
    {
        // Builds one button per topping the first time the meat category is opened.
        if (meatLoaded == false)
        {
            foreach (Topping topping in tc.toppings)
            {
                //Instatntiate btn with topping imagee to  categpry plate 
                GameObject btn = Instantiate(toppingMenuBtnPrefab, scrollMeat.transform, false);
                //Get topping data to btns;
                btn.GetComponent<ToppingChooseFromMenuBtn>().topping = topping;
                if (topping.video_unlocked)
                {
                    btn.transform.GetChild(0).gameObject.active = true;
                    // Topping is a reference type, so this flag change also affects the Topping
                    // held in the category list.
                    btn.GetComponent<ToppingChooseFromMenuBtn>().topping.video_unlocked = true;
                }
                //Change Button sprite to topping button sprite
                btn.GetComponent<UnityEngine.UI.Image>().sprite = topping.MenuSprite;
                btn.GetComponent<UnityEngine.UI.Image>().type = UnityEngine.UI.Image.Type.Simple;
                btn.GetComponent<UnityEngine.UI.Image>().preserveAspect = true;
                // This is a substring test on the saved text, so any saved value containing the
                // topping's name clears its lock.
                if (PlayerPrefs.GetString("toppingsUnlocked").Contains(topping.name))
                {
                    btn.GetComponent<ToppingChooseFromMenuBtn>().topping.video_unlocked = false;
                    btn.transform.GetChild(0).gameObject.active = false;
                }


            }
        }
        //Toppings was load do not load them again
        meatLoaded = true;
    }
    /// <summary>
    /// Same steps as ChangeCategoryMeat, with buttons placed under scrollVege.
    /// </summary>
    public void ChangeCategoryVege(Topping_Category tc)
    {
        if (vegeLoaded == false)
        {
            foreach (Topping topping in tc.toppings)
            {
                //Instatntiate btn with topping imagee to  categpry plate 
                GameObject btn = Instantiate(toppingMenuBtnPrefab, scrollVege.transform, false);
                //Get topping data to btns;
                btn.GetComponent<ToppingChooseFromMenuBtn>().topping = topping;
                if (topping.video_unlocked)
                {
                    btn.transform.GetChild(0).gameObject.active = true;
                    btn.GetComponent<ToppingChooseFromMenuBtn>().topping.video_unlocked = true;
                }
                //Change Button sprite to topping button sprite
                btn.GetComponent<UnityEngine.UI.Image>().sprite = topping.MenuSprite;
                btn.GetComponent<UnityEngine.UI.Image>().type = UnityEngine.UI.Image.Type.Simple;
                btn.GetComponent<UnityEngine.UI.Image>().preserveAspect = true;
                if (PlayerPrefs.GetString("toppingsUnlocked").Contains(topping.name))
                {
                    btn.GetComponent<ToppingChooseFromMenuBtn>().topping.video_unlocked = false;
                    btn.transform.GetChild(0).gameObject.active = false;
                }
                
            }
        }
            //Toppings was load do not load them again
            vegeLoaded = true;
    }
    /// <summary>
    /// Same steps as ChangeCategoryMeat, with buttons placed under scrollSea.
    /// </summary>
    public void ChangeCategorySea(Topping_Category tc)
    {
        if (seaLoaded == false)
        {
            foreach (Topping topping in tc.toppings)
            {
                //Instatntiate btn with topping imagee to  categpry plate 
                GameObject btn = Instantiate(toppingMenuBtnPrefab, scrollSea.transform, false);
                //Get topping data to btns;
                btn.GetComponent<ToppingChooseFromMenuBtn>().topping = topping;
                if (topping.video_unlocked)
                {
                    btn.transform.GetChild(0).gameObject.active = true;
                    btn.GetComponent<ToppingChooseFromMenuBtn>().topping.video_unlocked = true;
                }
                //Change Button sprite to topping button sprite
                btn.GetComponent<UnityEngine.UI.Image>().sprite = topping.MenuSprite;
                btn.GetComponent<UnityEngine.UI.Image>().type = UnityEngine.UI.Image.Type.Simple;
                btn.GetComponent<UnityEngine.UI.Image>().preserveAspect = true;
                if (PlayerPrefs.GetString("toppingsUnlocked").Contains(topping.name))
                {
                    btn.GetComponent<ToppingChooseFromMenuBtn>().topping.video_unlocked = false;
                    btn.transform.GetChild(0).gameObject.active = false;
                }
            }
        }
        //Toppings was load do not load them again
        seaLoaded = true;
    }


    //Get topp from list by category and init them if it is needed
    public void ChangeCategory(Topping_Category tc)
    {
        SoundManager.Instance.Play_ButtonClick2();
        // Only the names "meat_and_eggs" and "vegetables" are checked; any other name opens the
        // seafood list.
        if (tc.name == "meat_and_eggs") {
            // Clearing the selection on each category change means a topping must be picked again
            // before placing.
            currentTopping = null;
            //Get current category panel with toppings 
            activeScroll = scrollMeat;
            // The list's x position is reset to 345 on each visit, while its y position is kept.
            scrollMeat.transform.localPosition = new Vector2(345, scrollMeat.transform.localPosition.y);
            scrollMeat.transform.parent.gameObject.active = true;
            scrollVege.transform.parent.gameObject.active = false;
            scrollSea.transform.parent.gameObject.active = false;
            ChangeCategoryMeat(tc);
            meatLoaded = true;
        }
        else if (tc.name == "vegetables")
        {
            currentTopping = null;
            activeScroll = scrollVege;
            scrollVege.transform.localPosition = new Vector2(345, scrollVege.transform.localPosition.y);
            scrollMeat.transform.parent.gameObject.active = false;
            scrollVege.transform.parent.gameObject.active = true;
            scrollSea.transform.parent.gameObject.active = false;
            ChangeCategoryVege(tc);
            vegeLoaded = true;
        }
        else
        {
            currentTopping = null;
            activeScroll = scrollSea;
            scrollSea.transform.localPosition = new Vector2(345, scrollSea.transform.localPosition.y);
            scrollMeat.transform.parent.gameObject.active = false;
            scrollVege.transform.parent.gameObject.active = false;
            scrollSea.transform.parent.gameObject.active = true;
            ChangeCategorySea(tc);
            seaLoaded = true;
        }
    }
    /// <summary>
    /// Category data goes to the button children in order. Children beyond the category count keep
    /// whatever data they already had.
    /// </summary>
    public void makeCategoriesBtns() {
        int i = 0;
        foreach (Transform obj in categoryBtnsToppings.transform)
        {
            obj.gameObject.GetComponent<ToppingCategoryBtn>().name = obj.name;
            if (i < toppings.toppingsCatgegories.Count)
            {
                obj.gameObject.GetComponent<ToppingCategoryBtn>().topping_category.name = toppings.toppingsCatgegories[i].name;
                obj.gameObject.GetComponent<ToppingCategoryBtn>().topping_category.toppings = new List<Topping>();
                // The button ends up holding the same list object as the asset's category, not a
                // copy.
                obj.gameObject.GetComponent<ToppingCategoryBtn>().topping_category.toppings = toppings.toppingsCatgegories[i].toppings;
                i++;
            }
        }
    }
    /// <summary>
    /// Redraws saved toppings and cheeses from their stored local positions under pizza, using
    /// toppingPrefab for both.
    /// </summary>
    public void initToppingsIfBackFromBakeScene()
    {
        foreach (Topping top in GameMenager.instance.pizza.toppings)
        {
            GameObject spr = Instantiate(toppingPrefab, pizza.transform, false);
            spr.transform.localPosition = top.posOnPizza;
            spr.GetComponent<UnityEngine.UI.Image>().sprite = top.OnPizzaSprite;
            if (top.name =="egg")
            {
                // Egg scale 3 and other scale 1.4 match putToppingOnPizza, so a redrawn topping
                // looks as it did when placed.
                spr.transform.localScale = new Vector3(3, 3, 3);

            }
            else
            {
                spr.transform.localScale = new Vector3(1.4f,1.4f,1.4f);
            }
            // Same sizing rule as putToppingOnPizza, with the prefab's own size as the starting
            // point.
            Vector2 origSize = spr.GetComponent<RectTransform>().sizeDelta;
            Vector2 spriteBounds = top.OnPizzaSprite.textureRect.size;
            float sizeXMulti = origSize.x;
            float sizeYMulti = origSize.y;
            bool resized = false;
            if (spriteBounds.x <= 32 && spriteBounds.x > 16) { sizeXMulti = spriteBounds.x * 2; resized = true; }
            else if (spriteBounds.x <= 16)
            { //ovo su sjemenke
                sizeXMulti = spriteBounds.x * 3;
                resized = true;
            }
            if (spriteBounds.y <= 32 && spriteBounds.y > 16) { sizeYMulti = spriteBounds.y * 2; resized = true; }
            else if (spriteBounds.y <= 16)
            {//ovo su sjemenke
                sizeYMulti = spriteBounds.y * 3;
                resized = true;
            }

            if (resized)
            {
                spr.GetComponent<RectTransform>().sizeDelta = new Vector2(sizeXMulti, sizeYMulti);
            }
            else
            {
                spr.GetComponent<RectTransform>().sizeDelta = origSize;
            }
        }
        // Both calls in this class empty the cheese list just before, so this loop draws nothing
        // there.
        foreach (Cheese top in GameMenager.instance.pizza.cheeses)
        {
            GameObject spr = Instantiate(toppingPrefab, pizza.transform, false);
            spr.transform.localPosition = top.posOnPizza;
            spr.GetComponent<UnityEngine.UI.Image>().sprite = top.OnPizzaSprite;
            spr.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        }
    }
}
