/*
 * Runs the main menu and the phone-order flow. Start sets up the menu and picks a random customer
 * character; on a return with takeAnotherOrder it skips the menu and goes straight to a ringing
 * phone. BtnPlay slides the menu out and starts the ring after 2 s. Tapping the phone stops the
 * ring and brings in the character and an order cloud filled by GetRandomOrder. TakeOrder then
 * hands that pizza to GameMenager before a transition and scene load, and while the phone rings,
 * wait7sec and phoneTutorial alternate to pulse a hint until tutorialDisabled is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainSceneController : MonoBehaviour
{
    public GameObject menuWithBtns;
    public GameObject logo;
    public GameObject orderDialogCloud;
    public GameObject character;
    public GameObject ShineLogo;
    public GameObject PosForPrefabInst;
    public GameObject canvas;
    public GameObject phonepart1;
    public GameObject phonepart2;
    public Pizza pizza;

    public bool Clicked_on_phone = false;

    [Header("Points For Btns")] public Transform playPoint;
    public Transform ratePoint;
    public Transform soundPoint;
    public Transform privacyPoint;
    public GameObject rateBtn;
    public GameObject playBtn;
    public GameObject soundBtn;
    public GameObject privacyBtn;

    public GameObject tutorialForPhone;
    public Vector3 startPosOfTut;
    private bool tutorialDisabled = false;
    /// <summary>
    /// Seconds already counted by wait7sec; starting at 6 makes the first hint appear 1 s after the
    /// ring starts, with later hints 7 s apart.
    /// </summary>
    private int counter = 6;
    private bool GameM_SoundM_init = false;
    /// <summary>
    /// Set by BtnPlay; startRingingPhone turns ring audio back on only after this.
    /// </summary>
    private bool playClicked = false;
    public GameObject native;
    public GameObject ToHideInOrder;
    public GameObject btns;
    public Characters charsPrefabs;
    // Start is called before the first frame update
    void Start()
    {
        Clicked_on_phone = false;
        // Read before the flag is set further down, so only the first visit of the session can
        // show the phone hint.
        if (GameMenager.instance.MainSceneAlreadyLoadedOnce)
        {
            tutorialDisabled = true;
        }

        if (PlayerPrefs.GetInt("alreadyRated")==1)
        {
            rateBtn.active = false;
        }

        if (SoundManager.soundOn == 0)
        {
            soundBtn.GetComponent<SoundSettings>().soundOff.active = true;
        }

        // Menu music replaces gameplay music and loops.
        SoundManager.Instance.gameplayMusic.Stop();
        SoundManager.Instance.menuMusic.Play();
        SoundManager.Instance.menuMusic.loop = true;
        
        
        // Input.multiTouchEnabled is a global setting, so single touch stays in force after
        // leaving this scene unless it is changed again.
        Input.multiTouchEnabled = false;
        startPosOfTut = tutorialForPhone.transform.position;

        GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;

        TakeRandomChar();
        // The phone cannot be tapped until waitFor3Sec starts the ring.
        phonepart1.GetComponent<Button>().interactable = false;
        Debug.Log("Ponovo smo na main sceni");
        // True only on returns to this scene, since it is set at the end of Start; the first load
        // skips the transition hide.
        if (GlobalVariables.mainsceneloaded == true)
        {
            Debug.Log("Ponovo smo na main sceni 2");
            GameObject.Find("TransitionScreenHolder/AnimationHolder").gameObject.GetComponent<Animator>()
                .Play("TransitionHide");
            // Another order skips the menu: the logo and buttons are hidden, the sound and privacy
            // buttons are placed at their start points, and the ring follows after the wait.
            if (GlobalVariables.takeAnotherOrder == true)
            {
                ShineLogo.active = false;
                playBtn.active = false;
                rateBtn.active = false;
                logo.active = false;
                soundBtn.transform.position = soundBtn.GetComponent<OnMainSceneScriptForMoveObjects>().pointForStart.position;
                privacyBtn.transform.position = privacyBtn.GetComponent<OnMainSceneScriptForMoveObjects>().pointForStart.position;
                StartCoroutine("waitFor3Sec");
            }

            GlobalVariables.takeAnotherOrder = false;
        }
        
        // First load of the session only: the menu buttons slide in through LoadScene.
        if (!GameMenager.instance.MainSceneAlreadyLoadedOnce)
        {
            GameMenager.instance.MainSceneAlreadyLoadedOnce = true;
            Debug.Log("Load all");
            StartCoroutine(LoadScene());
        }

        if (Camera.main.aspect == 0.75)
        {
            Debug.Log("3:4");
        }
        else
        {
            Debug.Log(Camera.main.aspect);
        }

        if (GlobalVariables.mainsceneloaded == false)
        {
            GlobalVariables.mainsceneloaded = true;
        }
    }

    public void startCourutineWaitFor3Sec()
    {
        StartCoroutine("waitFor3Sec");
    }
    private IEnumerator LoadScene()
    {
        yield return new WaitForEndOfFrame();
        
        foreach (Transform child in menuWithBtns.transform)
        {
            if (child.gameObject.active && child.gameObject.active)
            {
                // Each active child needs an OnMainSceneScriptForMoveObjects component, because
                // the GetComponent result is used directly.
                child.gameObject.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObjectToScene");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void BtnPlay()
    {
        UIData._Instance.ShowAd("show");
        playClicked = true;
        SoundManager.Instance.Play_ButtonClick();
        ShineLogo.active = false;
        // The logo slides out only if it is still shown; on a takeAnotherOrder return it is
        // already hidden.
        if (logo.active)
        {
            logo.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObject");
        }

        foreach (Transform child in menuWithBtns.transform)
        {
            if (child.gameObject.active)
            {
                child.gameObject.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObject");
            }
        }

        StartCoroutine("waitFor3Sec");
    }


    private IEnumerator waitFor3Sec()
    {
        // Waits 2 s, then starts the ring, makes the phone tappable and begins the hint timer.
        yield return new WaitForSeconds(2f);
        start_stop_Ringing();
        phonepart1.GetComponent<Button>().interactable = true;
        StartCoroutine("wait7sec");
    }

    IEnumerator waitFor2SecAndTakeOrders()
    {
        Debug.Log("WaitAndLOadNExT");
        yield return new WaitForSeconds(2f);
        // Found by name at call time; TakeOrder starts the transition 1 s earlier, so it plays for
        // about 1 s before this load.
        GameObject.Find("Canvas").GetComponent<MenuManager>().LoadNextScene();
    }
    public void start_stop_Ringing()
    {
        // A toggle driven by the Animator's "ringing" bool: when not ringing it starts, when
        // ringing it stops. Audio turns on only with sound set to 1, but it is always turned off
        // when stopping.
        if (!phonepart1.GetComponent<Animator>().GetBool("ringing"))
        {
            if (SoundManager.soundOn == 1)
            {
                phonepart1.GetComponent<AudioSource>().enabled = true;    
            }
            
            phonepart1.GetComponent<Animator>().SetBool("ringing", true);
            phonepart2.GetComponent<Animator>().SetBool("ringing", true);
        }
        else
        {
            phonepart1.GetComponent<AudioSource>().enabled = false;
            phonepart1.GetComponent<Animator>().SetBool("ringing", false);
            phonepart2.GetComponent<Animator>().SetBool("ringing", false);
        }
    }


    public void PhoneTap()
    {
        UIData._Instance.ShowAd("show");
        Clicked_on_phone = true;
        SoundManager.Instance.Play_ButtonClick();
        // wait7sec checks this before starting phoneTutorial again, so no further hints appear.
        tutorialDisabled = true;
        tutorialForPhone.active = false;
        phonepart1.GetComponent<Button>().interactable = false;
        // Ringing is stopped while the animators still run: a disabled one reads "ringing" as
        // false.
        start_stop_Ringing();
        phonepart1.GetComponent<Animator>().enabled = false;
        phonepart2.GetComponent<Animator>().enabled = false;
        character.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObjectToScene");
        GetRandomOrder();

        orderDialogCloud.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObjectToScene");
    }

    public void GetRandomOrder()
    {
        var RandomPizza = GameMenager.instance.orders.returnRandomPizza();
        // Kept so that TakeOrder can pass the same pizza on.
        pizza = RandomPizza;
        var str = "面团: " + RandomPizza.dough.name + "  ";
        str += " \n";
        str += "形状: " + RandomPizza.shape;
        str += " \n";

        str += "调味汁: ";

        // The sauce line shows one of two fixed words, chosen by putSauceOnPizza.
        if (RandomPizza.putSauceOnPizza)
        {
            str += "调味汁";
        }
        else
        {
            str += "没有酱汁";
        }

        str += " \n";

        str += "配料: ";

        // Items are counted as they are written, so no separator follows the last one.
        int written = 0;
        // Example: toppings A, B and C give "A, B, C", and an empty list leaves only the label.
        // The cheeses and seasoning below follow the same pattern.
        foreach (var topping in RandomPizza.toppings)
        {
            str += topping.name;
            if (++written != RandomPizza.toppings.Count)
            {
                str += ", ";
            }
        }


        str += " \n";
        str += "奶酪: ";
        written = 0;
        foreach (var cheese in RandomPizza.cheeses)
        {
            str += cheese.name;
            if (++written != RandomPizza.cheeses.Count)
            {
                str += ", ";
            }
        }

        str += " \n";
        str += "烘烤: " + RandomPizza.bakedOption.ToString();
        str += " \n";
        str += "调料品: ";

        written = 0;
        foreach (var seasoning in RandomPizza.seasoning)
        {
            str += seasoning.name;
            if (++written != RandomPizza.seasoning.Count)
            {
                str += ", ";
            }
        }

        str += " \n";
        // The cloud's second child must hold the Text component that shows the order.
        orderDialogCloud.transform.GetChild(1).gameObject.GetComponent<Text>().text = str;
    }


    public void TakeOrder()
    {
        UIData._Instance.ShowAd("show");
        SoundManager.Instance.Play_ButtonClick();
        GameMenager.instance.orderedPizza = pizza;
        orderDialogCloud.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObject");
        character.GetComponent<OnMainSceneScriptForMoveObjects>().StartCoroutine("moveObject");
        StartCoroutine("waitFor2SecAndTakeOrders");

        // The pizza being built is emptied of cheeses, toppings and seasoning so the new order
        // starts without the previous one's items.
        GameMenager.instance.pizza.cheeses.Clear();
        GameMenager.instance.pizza.toppings.Clear();
        GameMenager.instance.pizza.seasoning.Clear();
        // Timing: the transition shows after 1 s and the next scene loads after 2 s.
        StartCoroutine("waitForOneSecThenLoadNext");
    }
    
    private IEnumerator waitForOneSecThenLoadNext()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("TransitionScreenHolder/AnimationHolder").gameObject.GetComponent<Animator>().Play("TransitionShow");

    }

    public void TakeRandomChar()
    {
        Destroy(character);
        var r = new System.Random();

        // The upper bound is exclusive, so halving gives indices from 0 to Count - 2. Example: 4
        // prefabs give Next(0, 6) in 0–5, which halves to 0, 1 or 2.
        var randomChar = r.Next(0, 2 * (charsPrefabs.chars.Count - 1));
        // -1 marks that no earlier character exists; otherwise a draw equal to the last index is
        // passed through charsPrefabs.returnNext instead.
        if (GameMenager.instance.lastOneIndexOfChars != -1)
        {
            if (randomChar / 2 != GameMenager.instance.lastOneIndexOfChars)
            {
                GameMenager.instance.charPrefabIndex = randomChar / 2;
                GameMenager.instance.lastOneIndexOfChars = (randomChar / 2);
            }
            else
            {
                GameMenager.instance.charPrefabIndex = charsPrefabs.returnNext(randomChar / 2);
                GameMenager.instance.lastOneIndexOfChars = charsPrefabs.returnNext(randomChar / 2);
            }
        }
        else
        {
            GameMenager.instance.charPrefabIndex = randomChar / 2;
            GameMenager.instance.lastOneIndexOfChars = (randomChar / 2);
        }
        
        character = Instantiate(charsPrefabs.chars[GameMenager.instance.charPrefabIndex], canvas.transform);
        
        character.transform.localScale = new Vector3(1, 1, 1);
        // Sibling index 2 sets its draw order among the canvas children; its position comes from
        // the PosForPrefabInst marker.
        character.transform.SetSiblingIndex(2);
        character.transform.position = PosForPrefabInst.transform.position;
    }

    private IEnumerator phoneTutorial()
    {
        tutorialForPhone.active = true;
        tutorialForPhone.transform.position = startPosOfTut;
        float moveTime = 0.0f;
        // Pulses over 1 s in per-frame steps of 0.01, shrinking for the first 0.5 s and then
        // growing back while every axis is below 1.03. Example at 60 fps: about 30 frames shrink
        // the scale by roughly 0.3.
        while (moveTime < 1f)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            if (moveTime < 0.5f)
            {
                tutorialForPhone.transform.localScale = new Vector3(tutorialForPhone.transform.localScale.x - 0.01f,
                    tutorialForPhone.transform.localScale.y - 0.01f, tutorialForPhone.transform.localScale.z - 0.01f);
            }
            else if (tutorialForPhone.transform.localScale.x < 1.03f && tutorialForPhone.transform.localScale.y < 1.03f &&
                     tutorialForPhone.transform.localScale.z < 1.03f)
            {
                tutorialForPhone.transform.localScale = new Vector3(tutorialForPhone.transform.localScale.x + 0.01f,
                    tutorialForPhone.transform.localScale.y + 0.01f, tutorialForPhone.transform.localScale.z + 0.01f);
            }
        }

        // Hands back to wait7sec, so hint and pause alternate until tutorialDisabled is set.
        StartCoroutine("wait7sec");
    }

    private IEnumerator wait7sec()
    {
        tutorialForPhone.active = false;
        // Counts from the stored counter up to 7, one per second; counter is then zeroed so later
        // waits last the full 7 s.
        for (int i = counter; i < 7; i++)
        {
            yield return new WaitForSeconds(1);
            counter += 1;
        }

        counter = 0;

        if (!tutorialDisabled)
        {
            StartCoroutine("phoneTutorial");
        }
    }
    
    /// <summary>
    /// Only the ring audio is switched; the phone Animators are left as they are.
    /// </summary>
    public void stopRingingPhone()
    {
        phonepart1.GetComponent<AudioSource>().enabled = false;
    }

    public void startRingingPhone()
    {
            // Audio comes back only after Play was pressed and only with sound set to 1.
            if (playClicked)
            {
                if (SoundManager.soundOn == 1)
                {
                    phonepart1.GetComponent<AudioSource>().enabled = true;
                }
                
            }
        }


}
