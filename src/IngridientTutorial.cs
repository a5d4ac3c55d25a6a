/*
 * Shows a pointer image that moves, pulses or circles to hint at the next step in the dough and
 * sauce scenes whenever the player stays idle. setNewIngridientForTutorial places the pointer on
 * the current ingredient and either starts ShowTutorial at once or starts an idle wait.
 * waitFor7sec and waitFor1sec count idle seconds, then pick an animation from the salt_pepper,
 * salt_pepperOnStart and cuttingFinished flags and the scene name. Each animation hides the image
 * when done and restarts waitFor7sec, so hints repeat until stopTutorial is set or tutorials are
 * switched off. The coroutines share the counter field, which other methods overwrite to shorten
 * or reset a wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IngridientTutorial : MonoBehaviour
{


    /// <summary>
    /// Where the drag hint starts; Update also snaps the pointer back here while tutorials are off.
    /// </summary>
    public Vector3 startPoint;

    public GameObject endPoint;

    /// <summary>
    /// Idle seconds counted by the wait coroutines; shared, so a value written here changes how
    /// long a running wait still lasts.
    /// </summary>
    public int counter;

    public Image image;

    public bool stopTutorial;

    public bool cuttingFinished;

    /// <summary>
    /// Chooses the pulsing click hint over the other hints once set.
    /// </summary>
    public bool salt_pepper;
    /// <summary>
    /// When set and salt_pepper is not, the wait coroutines run the circling drag hint instead.
    /// </summary>
    public bool salt_pepperOnStart;

    /// <summary>
    /// Counting in the wait coroutines pauses while this is false; Update also keeps the image
    /// hidden and the counter at zero.
    /// </summary>
    public bool tutorialEnabled = true;
    public bool tuorialInThisSceneEnabled = true;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        // The image is hidden for good in this scene when the scene controller has tutorials off.
        if (!CheckIfTutorialsEnabled())
        {
            image.enabled = false; 
            tuorialInThisSceneEnabled = CheckIfTutorialsEnabled();
        }
    }

    /// <summary>
    /// Only the MakeDough and MakeSauce scenes are checked, each through its controller on the main
    /// camera; any other scene counts as enabled.
    /// </summary>
    public bool CheckIfTutorialsEnabled()
    {
        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            DoughSceneController doughScene = Camera.main.GetComponent<DoughSceneController>();
            if (!doughScene.tutorialsEnabled)
            {
                return false;
            }
        }
        else if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            SauceSceneCotroller sauceScene = Camera.main.GetComponent<SauceSceneCotroller>();
            if (!sauceScene.tutorialsEnabled)
            {
                return false;
            }
        }
        return true;
    }

    // Update is called once per frame
    void Update()
    {
        if (image != null || !tuorialInThisSceneEnabled)
        {
            // Runs every frame, so while either flag is off the hint stays hidden and parked at
            // startPoint.
            if (!tutorialEnabled || !tuorialInThisSceneEnabled)
            {
                image.enabled = false;
                counter = 0;
                transform.position = startPoint;
            }
        }
    }

    /// <summary>
    /// Drag hint: after a one-second pause the pointer slides from startPoint to endPoint and then
    /// the idle wait restarts.
    /// </summary>
    IEnumerator ShowTutorial()
    {
        if (!stopTutorial && tuorialInThisSceneEnabled)
        {
            Debug.Log("SHOWTUTORIAL");
            transform.position = startPoint;
            image.enabled = true;
            float moveTime = 0;
            counter = 0;
            yield return new WaitForSeconds(1);
            while (moveTime < 1.5)
            {
                moveTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
                // The lerp factor is moveTime * 1.5 and is clamped at 1, so the pointer arrives
                // after about 0.67 s and rests there until the loop ends at 1.5 s.
                transform.position = Vector3.Lerp(startPoint, endPoint.transform.position, moveTime * 1.5f);
            }
            image.enabled = false;
            StartCoroutine("waitFor7sec");
        }
       

    }
    /// <summary>
    /// Click hint: the pointer shrinks and then grows back in place for about one second.
    /// </summary>
    IEnumerator ClickTutorial()
    {

        if(salt_pepper)
        {
            // Tells the current salt or pepper ingredient that the click hint was shown.
            Camera.main.GetComponent<SauceSceneCotroller>().ingridientsOnTable[Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient].GetComponent<SaltAndPepperController>().clickedTutorial = true;
        }

        transform.localScale = new Vector3(1,1,1);
        image.enabled = true;
        Debug.Log("Click tut");
        float moveTime = 0;
        counter = 0;
        while (moveTime < 1)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            if (moveTime < 0.5)
            {
                // Changes are per frame, not per second: at 60 fps about 30 frames in the first
                // half second bring the scale from 1 down to roughly 0.7.
                transform.localScale = new Vector3(transform.localScale.x - 0.01f, transform.localScale.y - 0.01f, transform.localScale.z - 0.01f);
            }
            else if (transform.localScale.x < 1.03f && transform.localScale.y < 1.03f && transform.localScale.z < 1.03f)
            {
                transform.localScale = new Vector3(transform.localScale.x + 0.01f, transform.localScale.y + 0.01f, transform.localScale.z + 0.01f);

            }

        }
        image.enabled = false;
        // Ends the other hint coroutines on this object before the idle wait restarts, so two
        // waits do not run side by side.
        StopAllCoroutines();
        StartCoroutine("waitFor7sec");

    }


    public void startTutorial()
    {
        stopTutorial = false;
        StartCoroutine("waitFor1sec");
    }
    /// <summary>
    /// Salt and pepper hint: the pointer goes to the current ingredient's circling colliders and
    /// traces the loop they form.
    /// </summary>
    public void startSalt_pepper_tutorial()
    {
        Debug.Log("startDragSaltPepper222");

        SaltAndPepperController sApC = Camera.main.GetComponent<SauceSceneCotroller>().ingridientsOnTable[Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient].GetComponent<SaltAndPepperController>();
        SauceSceneCotroller s = Camera.main.GetComponent<SauceSceneCotroller>();
        if (s.ingridientsOnTable[s.indexOfIngridient].GetComponent<SaltAndPepperController>().collidersForCircling.Count != 0)
        {
            // Only moves the pointer when the list has entries; startDragSaltPepper then moves it
            // again to the last collider.
            transform.position = s.ingridientsOnTable[s.indexOfIngridient].GetComponent<SaltAndPepperController>().collidersForCircling[0].transform.position;
        }
        image.enabled = true;
        StartCoroutine(startDragSaltPepper(sApC));

    }
    /// <summary>
    /// Holds the pointer on the last circling collider for one second and, after 0.3 s, shrinks it
    /// by 0.003 per frame before the circling begins.
    /// </summary>
    IEnumerator startDragSaltPepper(SaltAndPepperController sApC)
    {
        
        Debug.Log("startDragSaltPepper");
        transform.position = sApC.collidersForCircling[sApC.collidersForCircling.Count - 1].transform.position;
        float moveTime = 0;
        while (moveTime < 1)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            if (moveTime > 0.3f)
            {
                transform.localScale = new Vector3(transform.localScale.x - 0.003f, transform.localScale.y - 0.003f, transform.localScale.z - 0.003f);
            }

        }
        gameObject.GetComponent<Image>().enabled = true;
        StartCoroutine(salt_pepper_Tutorial(sApC.collidersForCircling.Count - 1, sApC));
    }
    /// <summary>
    /// Moves the pointer from collider index to the next one for 0.6 s, then starts itself again
    /// for the next segment.
    /// </summary>
    IEnumerator salt_pepper_Tutorial(int index, SaltAndPepperController sApC)
    {
        Debug.Log("salt_pep tut");

        float moveTime = 0;
        counter = 0;
        while (moveTime < 0.6)
        {
            Debug.Log("Circling");
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            if (index == sApC.collidersForCircling.Count - 1)
            {
                
                // Starting from the last collider, one frame aims at collider 0 and index becomes
                // 0, so the rest of this segment runs from collider 0 toward collider 1.
                transform.position = Vector3.Lerp(sApC.collidersForCircling[index].transform.position, sApC.collidersForCircling[0].transform.position, moveTime / 2);
                index = 0;
            }
            else
            {
                // The factor moveTime * 2 reaches 1 after 0.5 s, so the pointer waits on the
                // target for the last 0.1 s of the segment.
                transform.position = Vector3.Lerp(sApC.collidersForCircling[index].transform.position, sApC.collidersForCircling[index + 1].transform.position, moveTime * 2);
            }



        }
        index++;

        // With 4 colliders starting at index 3: the segments run 0→1 (index 1), 1→2 (index 2) and
        // 2→3 (index 3), and then 4 > 3 ends the loop.
        if (index + 1 > sApC.collidersForCircling.Count - 1)
        {
            image.enabled = false;
            transform.localScale = new Vector3(1, 1, 1);
            StartCoroutine("waitFor7sec");
        }
        else
        {
            StartCoroutine(salt_pepper_Tutorial(index, sApC));
        }
    }


    /// <summary>
    /// Idle wait: counts seven one-second ticks while tutorialEnabled is true, then starts the hint
    /// that fits the current flags.
    /// </summary>
    public IEnumerator waitFor7sec()
    {
        if(CheckIfTutorialsEnabled())
        {
            counter = 0;
            if (!(stopTutorial) && tuorialInThisSceneEnabled)
            {
                GetComponent<Image>().enabled = false;
                Debug.Log("waitFor7sec");
                // Seconds while tutorialEnabled is false are not counted, so a paused tutorial
                // only delays the hint.
                while (counter < 7)
                {
                    yield return new WaitForSeconds(1);
                    if (tutorialEnabled)
                    {
                        counter++;
                    }

                }
                // The hint is picked in order: circling drag, then click, then drag after cutting,
                // and otherwise click in MakeSauce and drag elsewhere.
                if (counter == 7 && !(stopTutorial))
                {
                    if (salt_pepperOnStart && !salt_pepper)
                    {
                        startSalt_pepper_tutorial();
                        yield break;
                    }
                    else if (salt_pepper)
                    {
                        StartCoroutine("ClickTutorial");
                        yield break;
                    }
                    else if (cuttingFinished)
                    {
                        StartCoroutine("ShowTutorial");
                        yield break;
                    }
                    else if (!cuttingFinished)
                    {
                        if (SceneManager.GetActiveScene().name == "MakeSauce")
                        {

                            StartCoroutine("ClickTutorial");
                            yield break;
                        }
                        else
                        {
                            StartCoroutine("ShowTutorial");
                            yield break;
                        }

                    }
                }
            }
        }
        

    }

    /// <summary>
    /// Same as waitFor7sec, but one counted second is enough and the counter must equal exactly 1
    /// afterwards.
    /// </summary>
    public IEnumerator waitFor1sec()
    {
        if (CheckIfTutorialsEnabled())
        {
            counter = 0;
            if (!(stopTutorial) && tuorialInThisSceneEnabled)
            {
                GetComponent<Image>().enabled = false;
                Debug.Log("waitFor1sec");
                while (counter < 1)
                {
                    yield return new WaitForSeconds(1);

                    if (tutorialEnabled)
                    {
                        counter++;
                    }


                }
                if (counter == 1 && !(stopTutorial))
                {
                    if (salt_pepperOnStart && !salt_pepper)
                    {
                        startSalt_pepper_tutorial();
                        yield break;
                    }
                    else if (salt_pepper)
                    {
                        StartCoroutine("ClickTutorial");
                        yield break;
                    }
                    else if (cuttingFinished)
                    {
                        StartCoroutine("ShowTutorial");
                        yield break;
                    }
                    else if (!cuttingFinished)
                    {
                        if (SceneManager.GetActiveScene().name == "MakeSauce")
                        {
                            StartCoroutine("ClickTutorial");
                            yield break;
                        }
                        else
                        {
                            StartCoroutine("ShowTutorial");
                            yield break;
                        }

                    }
                }
            }
        }
        
    }

    /// <summary>
    /// Moves the hint to a new ingredient; sceneEntered picks between starting fresh and re-arming
    /// the idle wait after a step.
    /// </summary>
    public void setNewIngridientForTutorial(Vector3 start, GameObject end,bool sceneEntered)
    {

        // This can run before Start has fetched the image, so it is fetched and hidden here.
        if (image == null)
        {
            image = GetComponent<Image>();
            image.enabled = false;
        }
        transform.position = start;
        startPoint = start;
        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            // The dough scene always drags toward its fill point; without sceneEntered only the
            // count is cleared and any running wait goes on.
            endPoint = Camera.main.GetComponent<DoughSceneController>().fillPoint;
            if(sceneEntered ==true)
            {
                image.enabled = true;

                StartCoroutine("ShowTutorial");
            }
            else
            {
                counter = 0;
            }
           
        }
        else if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            endPoint = Camera.main.GetComponent<SauceSceneCotroller>().fillPoint;

            SauceSceneCotroller s = Camera.main.GetComponent<SauceSceneCotroller>();
            counter = 6;
            Debug.Log(s.ingridientsOnTable[s.indexOfIngridient].name);
            transform.position = s.ingridientsOnTable[s.indexOfIngridient].transform.position;

            if (sceneEntered == true)
            {
                counter = 6;

                // Ingredient still needs cuts: clear flags keep the MakeSauce choice in the wait,
                // which gives the click hint.
                if (s.ingridientsOnTable[s.indexOfIngridient].GetComponent<IngridientDragController>().RemainingCutts > 0)
                {
                    image.enabled = false;
                    StartCoroutine("waitFor7sec");


                }
                else if (s.ingridientsOnTable[s.indexOfIngridient].GetComponent<IngridientDragController>().salt_or_pepper)
                {
                    image.enabled = false;
                    salt_pepper = true;
                    StartCoroutine("waitFor7sec");

                }
                else
                {

                    image.enabled = false;
                    cuttingFinished = true;
                    // Nothing left to cut, so the sauce controller moves on before the drag hint
                    // is armed.
                    s.GoToMakeSauce();
                    StartCoroutine("waitFor7sec");


                }
            }
            else
            {

                // Cancels any hint still running for the previous ingredient.
                StopAllCoroutines();
                // StartCoroutine cannot run on an inactive GameObject, so the wait is started only
                // while it is active.
                if (gameObject.active)
                {
                    StartCoroutine("waitFor7sec");
                }

                // If the previous ingredient was salt or pepper, the seven-second wait just
                // started is swapped for the one-second wait.
                if (s.ingridientsOnTable[s.indexOfIngridient - 1] != null && s.ingridientsOnTable[s.indexOfIngridient - 1].GetComponent<IngridientDragController>().salt_or_pepper)
                {
                    StopAllCoroutines();
                    if (gameObject.active)
                    {
                        StartCoroutine("waitFor1sec");
                    }
                }

                // Overwrites the zero that the new wait just wrote, so a running waitFor7sec needs
                // only one more counted second to reach 7.
                counter = 6;
            }

        }
    }

}
