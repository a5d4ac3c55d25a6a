/*
 * Shows a hint image moving along a path after the player has been idle, and repeats while the
 * tutorial stays enabled. ChangePoints sets the path and starts waitFor7sec, which counts whole
 * seconds into counter only while tutorialEnabled is true and then starts ShowTutorial.
 * ShowTutorial slides the image from point1 to point2 and starts the countdown again. Update hides
 * the image and resets counter whenever tutorialEnabled is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CuttingTutorial : MonoBehaviour {
	public GameObject startPoint;
	public GameObject point1;
	public GameObject point2;
	public int counter;
	public UnityEngine.UI.Image image;
	public GameObject HolderForCut;
	int index;
	private void Start () {
		image = GetComponent<Image> ();
	}
	public void ChangePoints (GameObject p1, GameObject p2) {
		point1 = p1;
		point2 = p2;
		transform.position = point1.transform.position;
		// The last sibling index draws the hint above the other children of its parent.
		transform.SetSiblingIndex (transform.parent.childCount - 1);
		if (gameObject.active) {
			StartCoroutine ("waitFor7sec");
		}
	}
	// Update is called once per frame
	void Update () {
		if (image != null && tutorialEnabled == false) {
			image.enabled = false;
			counter = 0;
			transform.position = startPoint.transform.position;
		}
	}
	public bool tutorialEnabled = true;
	public bool tuorialInThisSceneEnabled = true;
	IEnumerator waitFor7sec () {
		if (tuorialInThisSceneEnabled) {
			transform.SetSiblingIndex (transform.parent.childCount - 1);
			Debug.Log ("waitFor7sec");
			while ( counter < 7 ) {
				yield return new WaitForSeconds (1);
				if (tutorialEnabled) {
					counter++;
				}
			}
			if (counter == 7) {
				StartCoroutine ("ShowTutorial");
			}
		}
	}
	public IEnumerator ShowTutorial () {
		if (tuorialInThisSceneEnabled) {
			if (image != null) {
                image.enabled = true;
            } else {
                image = GetComponent<Image> ();
                image.enabled = true;
            }
			float moveTime = 0;
			counter = 0;
			while (moveTime < 2 && tutorialEnabled) {
				moveTime += Time.deltaTime;
				yield return new WaitForEndOfFrame ();
				// Dividing by 2 runs the lerp factor from 0 to 1 across two seconds; at 1.0 s the
				// hint is halfway between the points.
				transform.position = Vector3.Lerp (point1.transform.position, point2.transform.position, moveTime / 2);
			}
			counter = 0;
			StartCoroutine ("waitFor7sec");
			image.enabled = false;
			index = 0;
		}
	}
}
