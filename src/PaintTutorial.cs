/*
 * Plays the "PaintTutorial" hint after seven seconds in which counter is not reset. startTimer and
 * AnimationFinished_startTimer zero counter and restart the wait when the tutorial is on for this
 * scene. The paint scene controller zeroes counter on any key press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PaintTutorial : MonoBehaviour
{
	public int counter;
	public Transform startPoint, endPoint;
	public bool enabledTutorial = true;
	public bool tuorialInThisSceneEnabled = true;
	bool firstTimePlayed = false;


	// Start is called before the first frame update
	void Start()
    {
		StartCoroutine("startTutorialAfter7Sec");
	}

    // Update is called once per frame
    void Update()
    {
        
    }

	public void startTimer()
	{
		counter = 0;
		StopAllCoroutines();
		if(tuorialInThisSceneEnabled)
			StartCoroutine("startTutorialAfter7Sec");
	}

	IEnumerator startTutorialAfter7Sec()
	{
		if (tuorialInThisSceneEnabled)
		{
			GetComponent<Image>().enabled = false;
			int a = counter;
			// After the first run, every wait starts from zero instead of resuming from counter.
			if (firstTimePlayed)
			{
				a = 0;
				counter = 0;
			}

			for (int i = a; i < 7; i++)
			{
				yield return new WaitForSeconds(1);
				counter++;
			}
			// The loop always waits its full number of seconds, so a reset from outside leaves
			// counter short; e.g. a reset after 3 s ends at 4, and the hint is skipped.
			if (enabledTutorial && counter == 7)
			{
				GetComponent<Animator>().Play("PaintTutorial");

				counter = 0;
				a = 0;
			}
			else
			{
				counter = 0;
				a = 0;
			}

			firstTimePlayed = true;
			GetComponent<Image>().enabled = true;
		}

    }

	public void AnimationFinished_startTimer()
	{
		counter = 0;
		if (tuorialInThisSceneEnabled)
		{
			StartCoroutine("startTutorialAfter7Sec");
		}
		GetComponent<Image>().enabled = false;
	}
}
