/*
 * Cheese hint that waits seven counted seconds and then plays the "action" animation.
 * startCourAgain restarts the wait and plays "df". While waiting, the Animator is disabled, and
 * seconds only count while stopTutorial is false, so setting it pauses the count. Setting counter
 * to 0 from outside lengthens the wait.
 */
using UnityEngine;
using System.Collections;

public class CheeseTutorial : MonoBehaviour
{
    public Vector3 startPos;
    public bool stopTutorial;
    public int counter = 0;
    public bool tuorialInThisSceneEnabled = true;
    public Transform pointOfPizza;
    // Use this for initialization
    void Start()
    {
        startPos = gameObject.transform.position;
        
    }

    // Update is called once per frame
    void Update()
    {   
       
		
	}
    // Stop if is alredy playing and start inital count to 7s
    public void startCourAgain()
    {
        StopAllCoroutines();
        counter = 0;
        this.GetComponent<Animator>().Play("df");
        if (this.gameObject.active)
        {
            StartCoroutine("waitFor7sec");
        }
    }
    
    void startTutorial()
    {
        if (tuorialInThisSceneEnabled)
        {
            counter = 0;
            Debug.Log("Tutorial start");
            this.GetComponent<Animator>().enabled = true;
            this.GetComponent<Animator>().Play("action");
        }
    }
    public IEnumerator waitFor7sec()
    {
        if (tuorialInThisSceneEnabled)
        {

            // The Animator stays disabled until startTutorial enables it again; if stopTutorial is
            // already true, it stays off.
            this.GetComponent<Animator>().enabled = false;
            if (stopTutorial == false)
            {
                Debug.Log("waitFor7sec");
                while (counter  < 7)
                {
                    yield return new WaitForSeconds(1f);
                    if (stopTutorial == false)
                    {
                        counter++;
                    }
                }
                // counter is not reset on entry, so a wait started with counter already at 7 plays
                // the hint at once.
                if (counter == 7)
                {
                    startTutorial();
                }
            }
        }
    }
}
