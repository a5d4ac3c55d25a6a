/*
 * Tracks laps of a shaker around child colliders tagged "salt_pepper". Start collects and numbers
 * them and arms the first. Each valid SaltPepperCollider hit calls changeIndexForNext, which arms
 * the next collider or, at the end of a lap, counts down remainingTimes and starts a new lap. When
 * no laps remain, the mill script and its animation are switched off and
 * IngridientDragController.salt_pepper_finished is called. clicked follows the left mouse button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SaltAndPepperController : MonoBehaviour
{
    public List<GameObject> collidersForCircling;
    public int indexForNext = 0;
    public bool onRightPlaceForUse = false;
    public int circleTimes;
    public int remainingTimes;
    public bool clicked;
    public GameObject mill;
    public bool clickedTutorial;
	bool MillEnabled = false;

	// Start is called before the first frame update
	void Start()
    {
		int ps = 0;
        foreach(Transform t in transform)
        {
            if(t.gameObject.tag == "salt_pepper")
            {
                // Children are appended in hierarchy order, and ps counts only tagged children, so
                // the numbering skips untagged ones.
                collidersForCircling.Add(t.gameObject);
                if(ps == 0)
                {
                    t.gameObject.GetComponent<SaltPepperCollider>().collBehindPassed = true;
                }
                t.gameObject.GetComponent<SaltPepperCollider>().index = ps;
                ps++;
            }
        }
        // E.g. circleTimes 3 means three full laps before finishing.
        remainingTimes = circleTimes;
    }

	// Update is called once per frame
	void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            clicked = true;
        }
		if (Input.GetMouseButtonUp(0))
		{
			clicked = false;
		}
	}

    

    public void CheckIfCircleFinished()
    {
        
    }

    public void changeIndexForNext()
    {
		indexForNext += 1;

        // E.g. with 4 colliders, hits on 0 to 3 raise the index to 4, which ends the lap.
        if (indexForNext < collidersForCircling.Count)
        {
            collidersForCircling[indexForNext].GetComponent<SaltPepperCollider>().collBehindPassed = true;
        }else {
            remainingTimes -= 1;
            
            if(remainingTimes > 0)
            {
                startNewCircle();
            }else {
				Debug.Log("FINISH");
                mill.GetComponent<MillLunch>().enabled = false;
				GetComponent<IngridientDragController>().salt_pepper_finished();
				mill.GetComponent<MillLunch>().forAnimation.GetComponent<Animator>().enabled = false;
				mill.GetComponent<MillLunch>().forAnimation.GetComponent<Image>().enabled = false;

			}
        }
	}

    void startNewCircle()
    {
        foreach(GameObject g in collidersForCircling)
        {
            // Shows again every image that PassedColl hid; resetting the index and arming the
            // first collider repeat on each pass with the same result.
            g.GetComponent<Image>().enabled = true;
            indexForNext = 0;
            collidersForCircling[indexForNext].GetComponent<SaltPepperCollider>().collBehindPassed = true;
        }
	}

	public void DisableAllStars()
	{
		// Resets the mill's rotation, silences its audio and deactivates every collider.
		mill.transform.rotation = Quaternion.Euler(0, 0, 0);
		mill.GetComponent<MillLunch>().forAnimation.GetComponent<AudioSource>().enabled = false;

		foreach (GameObject g in collidersForCircling)
        {
            g.SetActive(false);
        }
    }
}
