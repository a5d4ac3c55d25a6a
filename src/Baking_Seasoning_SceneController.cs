/*
 * Runs the oven-and-seasoning step for the pizza held in GameMenager.instance: Start picks the
 * shape object matching the pizza's shape, tints it with the dough colour and rebuilds the
 * toppings and cheeses on it. On the baking panel the player sets a timer dial, temperature and
 * heater position, and the timeStart coroutine advances the bake, swapping shape sprites and
 * writing BakedOption into the shared pizza. On the seasoning panel, clicks place seasoning
 * objects and record them in pizza.seasoning for later scenes. The same pizzaParent object is
 * reparented between the two panels, so whichever panel is active holds the pizza.
 */
using AdvancedMobilePaint;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Baking_Seasoning_SceneController : MonoBehaviour
{
    /// <summary>
    /// Cycled by ChangeTemperature through 50, 100, 150, 200, 250 and back to 50; Start resets it
    /// to 50.
    /// </summary>
    public int temperature = 50;
    public Color MoreBaked;
    public Color afterBake;
    public Seasonings seassonings;
    public GameObject temperatureBtn;
    public GameObject heatersBtn;
    public GameObject clockText;
    public Slider slider;
    public bool timeStarted;
    public bool stopBaking;
    public bool tutorialsEnabled = true;
    /// <summary>
    /// One-shot guard: timeStart clears it, so the bake can run only once per scene load.
    /// </summary>
    private bool timerstartEnabled = true;
    public Seasoning currentSeasoning;
    public GameObject pizzaParent;
    public GameObject pizza;
    public bool SeasoningCanBePuttedOnPizza;
    public GameObject timerArrowForChange;
    /// <summary>
    /// Number of 30-degree clock steps chosen with changeTime; it runs 0 to 11, and timeStart runs
    /// one bake step per unit.
    /// </summary>
    public int timerSet = 0;
    public float angle;
    public GameObject toppingPrefab;
    public GameObject cheesePrefab;
    public GameObject checkedImage;

    public GameObject panelSeasoning;
    public GameObject panelBaking;
    public GameObject forwardBtnBakePanel;
    public GameObject startTimeBtn;
    public GameObject lamp;

    public GameObject timeArrow;
    public List<GameObject> posOfHeaters;
    public List<Image> heatersImages;
    /// <summary>
    /// Index into both posOfHeaters and heatersImages, which Heaters treats as parallel lists of
    /// equal length.
    /// </summary>
    int indexOfPoss = 0;
    /// <summary>
    /// Each shape object is expected to hold a child whose first child is the RawImage of the
    /// dough; index k also matches pizza_shapesBaked[k] and pizza_shapesMoreBaked[k].
    /// </summary>
    public List<GameObject> shapes;

    public List<Sprite> pizza_shapesBaked;
    public List<Sprite> pizza_shapesMoreBaked;

    public Sprite bakedEggSprite;
    /// <summary>
    /// Egg toppings created by initPizza, kept so the bake can switch them to bakedEggSprite.
    /// </summary>
    private List<GameObject> eggsForBaking;


    public GameObject seassoningTutorial;
    public GameObject bakingTutorial;
    public GameObject popUpVideo;
    public List<GameObject> labelsNames;

    void Start()
    {
        // When the baking tutorial has already been disabled, both tutorials in this scene are
        // switched off before they run.
        if (!GameMenager.instance.TutorialEnabledOnBakingScene)
        {
            tutorialsEnabled = false;
            bakingTutorial.GetComponent<BakingTutorial>().tuorialInThisSceneEnabled = false;
            seassoningTutorial.GetComponent<CheeseTutorial>().tuorialInThisSceneEnabled = false;
        }
        // The hide transition plays only when arriving from a scene with a lower build index.
        if (GameMenager.instance.indexOfScene < SceneManager.GetActiveScene().buildIndex)
        {
            GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionHide");
        }

        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;

        pizza.GetComponent<Image>().sprite = GameMenager.instance.sprite;

        // Must exist before initPizza, which adds eggs to it.
        eggsForBaking = new List<GameObject>();

        // Runs before the shape is chosen, so it reparents whichever pizzaParent is assigned at
        // this point.
        ChangeToBakePanel();

        // Fills the pizza object assigned at this point; InitTexturesForPizzaShapes2 then
        // retargets pizza to the matching shape and calls initPizza again on it.
        initPizza();
        InitTexturesForPizzaShapes2();
        temperature = 50;
        // Cleared so the tutorial is not enabled the next time this scene loads.
        GameMenager.instance.TutorialEnabledOnBakingScene = false;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A click places seasoning only once a seasoning has been chosen and
            // SeasoningCanBePuttedOnPizza is set; the mouse position is converted to world space
            // for putSeasoningOnPizza.
            if(currentSeasoning.name != string.Empty)
            {
                if (SeasoningCanBePuttedOnPizza)
                {
                    putSeasoningOnPizza(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                }
            }
        }
    }

    private void InitTexturesForPizzaShapes2()
    {
        foreach (GameObject shapeImageGO in shapes)
        {
            // Matches the lower-cased shape enum name against the object's name; if several
            // objects match, the last one wins, and if none matches pizzaParent and pizza keep
            // their previous objects.
            if (GameMenager.instance.pizza.shape.ToString().ToLower() == shapeImageGO.name)
            {
                pizzaParent = shapeImageGO;
                pizzaParent.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = GameMenager.instance.mask;
                // pizza now refers to the shape's grandchild, which later receives the toppings,
                // the painted texture and the bake tint.
                pizza = pizzaParent.transform.GetChild(0).transform.GetChild(0).gameObject;

                pizza.GetComponent<RawImage>().color = GameMenager.instance.pizza.dough.color;

                shapeImageGO.GetComponent<Image>().color = GameMenager.instance.pizza.dough.color;

                shapeImageGO.gameObject.active = true;

            }
        }

        pizza.GetComponent<RawImage>().texture = GameMenager.instance.textura;
        // pizza's grandparent is the matched shape object itself, so this replaces its sprite with
        // the shape mask.
        pizza.transform.parent.transform.parent.gameObject.GetComponent<Image>().sprite = GameMenager.instance.ShapeMask;

        initPizza();
    }

    public void initPizza()
    {
        foreach(Topping topping in GameMenager.instance.pizza.toppings)
        {
            // Every topping and cheese is a new child of pizza, positioned with the local position
            // saved in the earlier scene.
            GameObject toppingObjectGO = Instantiate(toppingPrefab, pizza.transform);

            toppingObjectGO.transform.localPosition = topping.posOnPizza;

            toppingObjectGO.GetComponent<Image>().sprite = topping.OnPizzaSprite;

            // Eggs are drawn at scale 3 and tracked for the baked sprite; every other topping uses
            // 1.4.
            if(topping.name == "egg")
            {
                toppingObjectGO.transform.localScale = new Vector3(3f, 3f, 3f);
                eggsForBaking.Add(toppingObjectGO);
            }
            else
            {
                toppingObjectGO.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            }

            Vector2 origSize = toppingObjectGO.GetComponent<RectTransform>().sizeDelta;
            Vector2 topp = topping.OnPizzaSprite.textureRect.size;

            float x = origSize.x;
            float y = origSize.y;
            bool done = false;
                        
            // Sprites 17 to 32 px wide are doubled and those 16 or narrower are tripled, with the
            // same rule for height. A 24 x 10 sprite becomes 48 x 30. A side over 32 keeps the
            // prefab's own size.
            if(topp.x <= 32 && topp.x > 16)
            {
                x = topp.x * 2;
                done = true;
            }
            else if (topp.x <= 16)
            {
                x = topp.x * 3;
                done = true;
            }

            if (topp.y <= 32 && topp.y > 16)
            {
                y = topp.y * 2;
                done = true;
            }
            else if (topp.y <= 16)
            {
                y = topp.y * 3;
                done = true;
            }

            if (done)
            {
                toppingObjectGO.GetComponent<RectTransform>().sizeDelta = new Vector2(x, y);
            }
            else
            {
                toppingObjectGO.GetComponent<RectTransform>().sizeDelta = origSize;
            }
        }

        // Cheeses reuse the topping prefab at scale 1.4 and keep the prefab's size, without the
        // sprite-width resizing applied to toppings.
        foreach (Cheese cheese in GameMenager.instance.pizza.cheeses)
        {
            GameObject cheeseGO = Instantiate(toppingPrefab, pizza.transform);
            cheeseGO.transform.localPosition = cheese.posOnPizza;
            cheeseGO.GetComponent<Image>().sprite = cheese.OnPizzaSprite;
            cheeseGO.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        }

    }

    /// <summary>
    /// Puts the pizza sprite on pizza and the shape mask on its parent and grandparent, using Image
    /// components rather than the RawImage path above.
    /// </summary>
    void InitTexturesForPizzaShapes()
    {
        pizza.GetComponent<Image>().sprite = GameMenager.instance.sprite;
        pizza.transform.parent.gameObject.GetComponent<Image>().sprite = GameMenager.instance.ShapeMask;
        pizza.transform.parent.transform.parent.gameObject.GetComponent<Image>().sprite = GameMenager.instance.ShapeMask;
    }

    public void putSeasoningOnPizza(Vector3 pos)
    {
        // Placement needs a chosen seasoning and the seasoning panel to be visible; GameMenager's
        // per-name check must return false for the piece to be added.
        if (currentSeasoning.name != string.Empty && panelSeasoning.active == true)
        {
            if (!GameMenager.instance.checkIfMaxNumberOfSeasoning(currentSeasoning.name))
            {
                if(currentSeasoning.prefab != null)
                {
                    SoundManager.Instance.Play_ButtonClick();
                    seassoningTutorial.GetComponent<CheeseTutorial>().stopTutorial = true;

                    GameObject seasoninGO = Instantiate(currentSeasoning.prefab, pizza.transform);
                    seasoninGO.GetComponent<Image>().sprite = currentSeasoning.OnPizzaSprite;

                    // pos comes from ScreenToWorldPoint, so z is flattened to 0 to keep the piece
                    // on the UI plane.
                    seasoninGO.transform.position = new Vector3(pos.x, pos.y, 0);

                    Seasoning seasoning = new Seasoning();
                    seasoning.name = currentSeasoning.name;
                    seasoning.OnPizzaSprite = currentSeasoning.OnPizzaSprite;
                    // Stored as a position local to pizza, so it can be placed again on a pizza
                    // object in another scene.
                    seasoning.posOnPizza = seasoninGO.transform.localPosition;

                    GameMenager.instance.pizza.seasoning.Add(seasoning);
                }
            }
        }
        // Runs on every call, so the seasoning tutorial stops even when nothing was placed.
        seassoningTutorial.GetComponent<CheeseTutorial>().stopTutorial = true;
    }

    public void ChangeTemperature()
    {
        SoundManager.Instance.Play_ButtonClick();

        if (temperatureBtn.transform.rotation.z == -240f)
        {
            temperatureBtn.transform.Rotate(0, 0, 0);
            temperature = 50;
        }
        else
        {
            // Each click turns the knob 60 degrees clockwise. From 250 the knob turns twice more,
            // 120 degrees, and the value returns to 50, so a full cycle of five clicks (4 x 60 +
            // 120) is exactly 360 degrees.
            temperatureBtn.transform.Rotate(0, 0, -60);

            if (temperature < 250)
            {
                temperature += 50;
            }
            else
            {
                temperatureBtn.transform.Rotate(0, 0, -60);
                temperature = 50;
            }
        }
    }

    public void startTime()
    {
        if (!timeStarted)
        {
            // Baking starts only when the clock has more than 5 steps, the same threshold at which
            // timeStart applies the first baked look.
            if (timerSet > 5)
            {
                SoundManager.Instance.Play_ButtonClick();

                lamp.active = false;

                heatersImages[indexOfPoss].gameObject.active = true;
                StartCoroutine("timeStart");
                // Undone by the +15 turn at the end of timeStart.
                startTimeBtn.transform.Rotate(0, 0, -15);
            }

        }
    }

    IEnumerator timeStart()
    {

        if (timerSet > 0)
        {
            if (timerstartEnabled)
            {
                bakingTutorial.active = false;

                if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                {
                        clockText.transform.parent.gameObject.GetComponent<AudioSource>().enabled = true;
                }

                // The clock, temperature and heater controls are locked for the bake; this
                // coroutine never unlocks them.
                GameObject.Find("clock").GetComponent<Button>().interactable = false;
                temperatureBtn.GetComponent<Button>().interactable = false;
                heatersBtn.GetComponent<Button>().enabled = false;

                bool spriteChanged = false;
                bool spriteChanged2 = false;

                if (!timeStarted)
                {
                    timeStarted = true;

                    if (timerstartEnabled)
                    {
                        timerstartEnabled = false;
                    }

                    Debug.Log("Start time");

                    slider.value = 0;

                    int j = 0;

                    // Each step waits 0.3 s, turns the arrow 30 degrees and waits 1 s, so 1.3 s
                    // per step: timerSet 7 takes 9.1 s, timerSet 11 takes 14.3 s.
                    while (j < timerSet)
                    {
                        yield return new WaitForSeconds(0.3f);
                        Texture2D texture;
                        j++;
                        timeArrow.transform.Rotate(0, 0, -30);

                        yield return new WaitForSeconds(1);

                        // Step 6 applies the lightly baked look once: baked sprites, the afterBake
                        // tint and baked eggs; without sauce, the painted texture is also replaced
                        // by the baked sprite.
                        if (j > 5 && spriteChanged == false)
                        {
                            for (int k = 0; k < pizza_shapesBaked.Count; k++)
                            {
                                shapes[k].GetComponent<Image>().sprite = pizza_shapesBaked[k];

                                if (!GameMenager.instance.pizza.putSauceOnPizza)
                                {
                                    texture = PaintUtils.ConvertSpriteToTexture2D(pizza_shapesBaked[k]);
                                    shapes[k].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<RawImage>().texture = texture;
                                }

                                shapes[k].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<RawImage>().color = afterBake;

                            }
                            spriteChanged = true;

                            foreach (GameObject egg in eggsForBaking)
                            {
                                egg.GetComponent<Image>().sprite = bakedEggSprite;
                            }

                            // With timerSet 6 to 8 the bake ends at this option; timerSet 9 to 11
                            // goes on to the next one.
                            GameMenager.instance.pizza.bakedOption = BakedOption.小火;
                        }

                        // Step 9 applies the stronger look with MoreBaked and overwrites
                        // bakedOption.
                        if (j > 8 && spriteChanged2 == false)
                        {
                            for (int k = 0; k < pizza_shapesMoreBaked.Count; k++)
                            {
                                shapes[k].GetComponent<Image>().sprite = pizza_shapesMoreBaked[k];

                                if (!GameMenager.instance.pizza.putSauceOnPizza)
                                {
                                    texture = PaintUtils.ConvertSpriteToTexture2D(pizza_shapesMoreBaked[k]);
                                    shapes[k].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<RawImage>().texture = texture;
                                }

                                shapes[k].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<RawImage>().color = MoreBaked;

                            }
                            spriteChanged2 = true;

                            foreach (GameObject egg in eggsForBaking)
                            {
                                egg.GetComponent<Image>().sprite = bakedEggSprite;
                            }

                            GameMenager.instance.pizza.bakedOption = BakedOption.猛火;
                        }

                        if (j > 12)
                        {
                            stopBaking = true;
                            forwardBtnBakePanel.active = true;
                        }
                    }

                    // After the last step the lamp and start button return to rest and the forward
                    // button appears so the player can move on.
                    lamp.active = true;
                    startTimeBtn.transform.Rotate(0, 0, 15);

                    stopBaking = true;
                    forwardBtnBakePanel.active = true;

                    if(j > 11)
                    {
                        Debug.Log("Prepecena");
                    }
                    else if (j < 3)
                    {
                        Debug.Log("Ne pecena");
                    }

                }
                // Ends with the DownSide sound when music and sound are both on, and silences the
                // clock's ticking AudioSource.
                if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                {
                    GameObject.Find("DownSide").GetComponent<AudioSource>().Play();
                }
                clockText.transform.parent.gameObject.GetComponent<AudioSource>().enabled = false;
            }
        }
    }

    public void ChangeToBakePanel()
    {
        // Both panel switches call ShowAd first.
        UIData._Instance.ShowAd("show");

        panelBaking.active = true;
        panelSeasoning.active = false;

        // The pizza follows the visible panel by being reparented into it.
        pizzaParent.transform.SetParent(panelBaking.transform);
    }

    public void ChangeToSeasonsPanel()
    {
        UIData._Instance.ShowAd("show");

        SoundManager.Instance.Play_ButtonClick();
        panelBaking.active = false;
        panelSeasoning.active = true;

        pizzaParent.transform.SetParent(panelSeasoning.transform);
        // Moves the pizza to the scene anchor used for seasoning.
        pizzaParent.transform.position = GameObject.Find("PointForPizzaSeasonings").transform.position;


        int i = 0;
        // The i-th child of SeasoningContent receives seasonings[i] and labelsNames[i], so both
        // lists need at least as many entries as there are children.
        foreach (Transform seas in GameObject.Find("SeasoningContent").transform)
        {
            SeasoningsController seasoningController = seas.gameObject.GetComponent<SeasoningsController>();

            seasoningController.seasoning = seassonings.seasonings[i];

            seas.gameObject.GetComponent<Image>().sprite = seassonings.seasonings[i].tableSprite;

            if (seasoningController.seasoning.video_locked)
            {
                // Locked seasonings show child 0 of their slot; this loop never hides it.
                seas.GetChild(0).gameObject.active = true;
            }

            labelsNames[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = seasoningController.seasoning.name;

            i++;
        }

        // Moved to the last sibling so Unity UI draws the tutorial above the panel's other
        // children.
        seassoningTutorial.transform.SetSiblingIndex(panelSeasoning.transform.childCount - 1);
        seassoningTutorial.GetComponent<CheeseTutorial>().StartCoroutine("waitFor7sec");
    }

    public void NextScene()
    {
        UIData._Instance.ShowAd("show");

        SceneManager.LoadScene("checkOrderAndDeliverPizza");
    }

    public void Heaters()
    {
        // Advances to the next heater position and wraps to 0 after the last one.
        indexOfPoss++;

        SoundManager.Instance.Play_ButtonClick();

        if (indexOfPoss >= posOfHeaters.Count)
        {

            indexOfPoss = 0;

            // During a bake the newly chosen heater image is shown and the previous one hidden; on
            // wrap-around the previous one is the last image in the list.
            if (timeStarted)
            {
                heatersImages[indexOfPoss].gameObject.active = true;
                heatersImages[heatersImages.Count - 1].gameObject.active = false;
            }

        }
        else
        {
            if (timeStarted)
            {
                heatersImages[indexOfPoss].gameObject.active = true;
                heatersImages[indexOfPoss - 1].gameObject.active = false;
            }

        }

        // Before the bake, unless the tutorial is playing, the chosen heater blinks and the button
        // stays locked until the blink ends.
        if (!timeStarted)
        {
            if (bakingTutorial.GetComponent<BakingTutorial>().tutorialPlaying == false)
            {
                heatersBtn.GetComponent<Button>().interactable = false;

                StartCoroutine(blinkHeaters(heatersImages[indexOfPoss]));
            }
        }

        // Points the dial's up axis at the chosen heater's position.
        heatersBtn.transform.up = posOfHeaters[indexOfPoss].transform.position - heatersBtn.transform.position;
    }

    /// <summary>
    /// Turns the heater dial 90 degrees clockwise, or 90 degrees back when the -225 check matches.
    /// </summary>
    public void ChangeHeaters()
    {
        if (heatersBtn.transform.rotation.z == -225f)
        {
            heatersBtn.transform.Rotate(0, 0, 90);

        }
        else
        {
            heatersBtn.transform.Rotate(0, 0, -90);
        }
    }

    IEnumerator blinkHeaters(Image image)
    {
        Debug.Log("Blinking started");
        bool blink = true;
        // Four half-second steps show, hide, show and hide the image, 2 s in all; once baking has
        // started the hide steps are skipped, so the heater stays lit.
        for (int i = 0; i < 4; i++)
        {
            yield return new WaitForSeconds(0.5f);

            if (blink)
            {
                image.gameObject.active = true;
                blink = false;
            }
            else
            {
                if (!timeStarted)
                {
                    image.gameObject.active = false;
                }
                blink = true;
            }
        }

        heatersBtn.GetComponent<Button>().interactable = true;
    }

    public void changeTime()
    {
        SoundManager.Instance.Play_ButtonClick();

        Debug.Log("Timer: " + timerSet);

        // Each click adds one step and turns the arrow 30 degrees clockwise.
        timerSet++;
        angle -= 30;
        
        timerArrowForChange.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -30) );

        // The label thresholds match timeStart: 6 to 8 steps read "light baked", 9 to 11 "hard
        // baked"; 1 to 5 leave the label unchanged.
        if (timerSet > 5)
        {
            clockText.GetComponent<Text>().text = "light baked";
        }
        if (timerSet > 8)
        {
            clockText.GetComponent<Text>().text = "hard baked";
        }
        // The twelfth click returns timerSet to 0; after twelve 30-degree turns the arrow has made
        // a full circle back to its start.
        if (timerSet == 12)
        {
            timerArrowForChange.transform.eulerAngles.Set(0, 0, 0);
            timerSet = 0;
            angle = 0;
            clockText.GetComponent<Text>().text = "not baked";
        }
    }

    public void Back()
    {
        UIData._Instance.ShowAd("show");

        // From the baking panel, Back loads the CheesesAndToppings scene; from the seasoning panel
        // it loads BakeAndSeasonings.
        if (panelBaking.active)
        {
            SoundManager.Instance.Play_ButtonClick();
            SceneManager.LoadScene("CheesesAndToppings");
        }
        else
        {
            SoundManager.Instance.Play_ButtonClick();
            SceneManager.LoadScene("BakeAndSeasonings");
        }
    }
}
