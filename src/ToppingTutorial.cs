/*
 * Idle hint for the topping scene. After seven counted seconds it enables its Animator and plays,
 * switching to the meat category the first time. counter is the shared second count, which other
 * buttons reset. startCounterAgain restarts the wait, and stopAll sets stopTutorial and
 * deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ToppingTutorial : MonoBehaviour
{
    bool firstTime = true;
    public ToppingCategoryBtn tcB;
    public GameObject contentInScroll;
    public Transform pizzaTutorialPoint;
    public Vector3 startPos;
    public bool stopTutorial;
    public int counter;
    public bool tuorialInThisSceneEnabled = true;
    // Start is called before the first frame update
    void Start()
    {
        startPos = gameObject.transform.position;
        StartCoroutine("waitFor7sec");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Stops the running wait, disables the Animator, hides the first two children, and starts a
    /// new seven-second wait if the object is active.
    /// </summary>
    public void startCounterAgain(){
        StopAllCoroutines();
        Debug.Log("START AGAIN");

        GetComponent<Animator>().enabled = false;
        counter = 0;
        transform.GetChild(0).gameObject.active = false;
        transform.GetChild(1).gameObject.active = false;
        if (this.gameObject.active) {
            StartCoroutine("waitFor7sec");
        }
       
    }
    void startTutorial() {
        if (tuorialInThisSceneEnabled)
        {
            if (firstTime)
            {
                Camera.main.GetComponent<CheeseToppingSceneController>().ChangeCategory(Camera.main.GetComponent<CheeseToppingSceneController>().meatBtnCat.GetComponent<ToppingCategoryBtn>().topping_category);
                firstTime = false;
            }

            GetComponent<Animator>().Play("action");
        }
    }
    /// <summary>
    /// Counts whole seconds up to 7, and the count stalls while stopTutorial is set. If
    /// stopTutorial is already set on entry, the coroutine ends at once. Resetting counter to 0
    /// during the loop restarts the seven seconds.
    /// </summary>
    public IEnumerator waitFor7sec() {

        if (tuorialInThisSceneEnabled && !stopTutorial)
        {
            Debug.Log("waitFor7sec");
            while (counter < 7)
            {

                yield return new WaitForSeconds(1);
                if (!stopTutorial)
                {
                    counter++;
                }
            }
            if (counter == 7)
            {
                GetComponent<Animator>().enabled = true;
                startTutorial();
            }
        }

    }
    public void stopAll() {

        stopTutorial = true;
        StopAllCoroutines();
        gameObject.active = false;
    }
}
