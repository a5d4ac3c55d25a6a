/*
 * Shows an animated hint for the ladle after the player has been idle. waitFor7sec counts seconds
 * only while tutorialEnabled is true, and after seven it starts ShowTutorial2, which slides the
 * object from points[0] to points[1] and then plays the "ladleMixing" animation. Ladle turns
 * tutorialEnabled off when a drag begins, and turns it back on with counter zeroed when the drag
 * ends. While it is off, Update keeps the hint hidden at points[0]. The scene controllers on
 * Camera.main decide whether hints run at all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class LadleTutorial : MonoBehaviour
{
    public bool tutorialEnabled = true;

    /// <summary>
    /// Read once in Start; when it is false, waitFor7sec and ShowTutorial2 do nothing.
    /// </summary>
    public bool tuorialInThisSceneEnabled = true;
    public Image image;
    public GameObject startPoint;
    public List<GameObject> points;
    /// <summary>
    /// Seconds counted toward the 7-second wait; both Update and Ladle reset it to 0.
    /// </summary>
    public int counter = 0;
    /// <summary>
    /// Segment start for ShowTutorial: each segment runs from points[index] to points[index + 1].
    /// </summary>
    public int index = 0;
    // Start is called before the first frame update
    void Start()
    {
        tuorialInThisSceneEnabled = CheckIfTutorialsEnabled();
    }

    // Update is called once per frame
    void Update()
    { 
        // Runs every frame while the tutorial is disabled, so the counter cannot build up and the
        // hint stays hidden at points[0]; points must hold at least one entry.
        if (image != null && tutorialEnabled == false)
        {
            image.enabled = false;
            counter = 0;
            this.transform.position = points[0].transform.position;
        }
    }

    /// <summary>
    /// Returns false only in MakeDough or MakeSauce when that scene's controller has tutorials off;
    /// any other scene returns true.
    /// </summary>
    public bool CheckIfTutorialsEnabled()
    {
        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            if (!Camera.main.GetComponent<DoughSceneController>().tutorialsEnabled)
            {
                return false;
            }
        }
        else if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            if (!Camera.main.GetComponent<SauceSceneCotroller>().tutorialsEnabled)
            {
                return false;
            }
        }

        return true;
    }
    private IEnumerator waitFor7sec()
    {
       
        if (tuorialInThisSceneEnabled)
        {
            image.enabled = false;
            this.transform.GetChild(0).gameObject.active = false;
            Debug.Log("waitFor7sec");
            // One step per second, counted only while enabled. Example: after 4 enabled seconds
            // the tutorial is disabled, Update zeroes counter, and the hint then comes 7 s after
            // it is re-enabled.
            while (counter < 7)
            {
                yield return new WaitForSeconds(1f);
                if (tutorialEnabled)
                {
                    counter += 1;
                }
            }

            if (counter == 7)
            {
                this.StartCoroutine("ShowTutorial2");
            }   
        }
    }

    public IEnumerator ShowTutorial2()
    {
        if (tuorialInThisSceneEnabled)
        {
            Debug.Log("Pocinje");
            if (this.image != null)
            {
                this.image.enabled = true;
            }
            else
            {
                image = this.GetComponent<Image>();
                image.enabled = true;
            }

            // The Animator is turned off for the hand-driven slide and turned back on afterwards.
            this.GetComponent<Animator>().enabled = false;
            this.transform.GetChild(0).gameObject.active = true;
            var moveTime = 0f;
            counter = 0;
            while (moveTime < 2f && tutorialEnabled)
            {
                moveTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
                // Lerp's t is moveTime clamped to 1, so the slide reaches points[1] after about 1
                // s. The check below ends the loop once x and y match; otherwise it runs to 2 s or
                // until the tutorial is disabled.
                this.transform.position = Vector3.Lerp(points[0].transform.position, points[1].transform.position, moveTime);
                if (this.transform.position.x == points[1].transform.position.x &&
                    this.transform.position.y == points[1].transform.position.y)
                {
                    moveTime = 2;
                }
            }
            this.GetComponent<Animator>().enabled = true;

            if (tutorialEnabled)
            {
                this.GetComponent<Animator>().Play("ladleMixing");    
            }
        
        }
    }

    /// <summary>
    /// Resets the hint to its idle state and restarts the count; stopping first keeps only one
    /// waitFor7sec running.
    /// </summary>
    public void goBackAndWait7Sec()
    {
        this.transform.GetChild(0).gameObject.active = false;
        this.GetComponent<Animator>().Play("entry");
        this.GetComponent<Animator>().enabled = false;
        StopCoroutine("waitFor7sec");
        StartCoroutine("waitFor7sec");
        image.enabled = false;
        index = 0;
        this.transform.position = points[0].transform.position;
    }
    public void startTutorial()
    {
        StopCoroutine("waitFor7sec");
        StartCoroutine("waitFor7sec");
    }
    public void startTutorialImidiatly()
    {
        // Asks the active scene's controller, dough or sauce.
        if(CheckIfTutorialsEnabled())
            StartCoroutine("ShowTutorial2");
    }
    public IEnumerator ShowTutorial()
    {
        Debug.Log("Pocinje");
        if (image != null)
        {
            image.enabled = true;
        }
        else
        {
            image = this.GetComponent<Image>();
            image.enabled = true;
        }
        
        this.transform.GetChild(0).gameObject.active = true;
        float moveTime = 0.0f;
        counter = 0;
        while (moveTime < 2f && tutorialEnabled)
        {
            // Later segments use t = moveTime * 2 and arrive in 0.5 s, then hold until 2 s; the
            // first segment uses moveTime / 2 and takes the full 2 s.
            if (index != 0)
            {
                while (moveTime < 2f && tutorialEnabled)
                {
                    moveTime += Time.deltaTime;
                    yield return new WaitForEndOfFrame();
                    this.transform.position =
                        Vector3.Lerp(points[index].transform.position, points[index + 1].transform.position, moveTime*2);
                }
                
            }
            else
            {
                while (moveTime < 2f && tutorialEnabled)
                {
                    moveTime += Time.deltaTime;
                    yield return new WaitForEndOfFrame();
                    this.transform.position =
                        Vector3.Lerp(points[0].transform.position, points[index + 1].transform.position, moveTime/2);
                }
            }
        }
        counter = 0;
        // Moves on while a further segment exists. Example with 4 points: segments 0–1, 1–2 and
        // 2–3 play, then index 2 + 2 = 4 is not below 4, so the hint hides, resets and the idle
        // count restarts.
        if (index + 1 < points.Count && index + 2 < points.Count)
        {
            index += 1;
            StartCoroutine("ShowTutorial");
        }
        else
        {
            this.StartCoroutine("waitFor7sec");

            image.enabled = false;
            index = 0;
            this.transform.position = points[0].transform.position;
        }
    }
}
