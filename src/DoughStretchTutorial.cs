/*
 * Shows a hint that travels along the points list after seven idle seconds, and repeats.
 * waitFor7sec puts the hint back at startPoint, counts seconds while tutorialEnabled is true, then
 * starts ShowTutorial. ShowTutorial moves the hint over one segment per run and restarts itself
 * until the path ends, then restarts the countdown. Update hides the hint and resets it whenever
 * tutorialEnabled is false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DoughStretchTutorial : MonoBehaviour {
	public GameObject startPoint;
	public GameObject pointUp;
	public GameObject pointDown;
    public int counter;
	public UnityEngine.UI.Image image;
	int index;
	public List<GameObject> points;
	// Start is called before the first frame update
	void Start () {
		image = GetComponent<Image> ();
		image.enabled = false;
		// In the MakeDough scene the controller's tutorialsEnabled decides; in any other scene the
		// hint is allowed.
		tuorialInThisSceneEnabled = CheckIfTutorialsEnabled ();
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
	public bool CheckIfTutorialsEnabled () {
		if (SceneManager.GetActiveScene ().name == "MakeDough") {
			if (Camera.main.GetComponent<DoughSceneController> ().tutorialsEnabled == false) {
				return false;
			}
		}
		return true;
	}
	IEnumerator waitFor7sec () {
		if (tuorialInThisSceneEnabled) {
			if (image == null) {
				image = GetComponent<Image> ();
			}
			transform.position = startPoint.transform.position;
			image.enabled = false;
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
			// The first segment lerps from the current position with factor moveTime / 6, easing
			// toward points[1]; later segments run from points[index] to points[index + 1] in one
			// second.
			if (index == 0) {
				transform.position = Vector3.Lerp (transform.position, points[index + 1].transform.position, moveTime / 6);
			} else {
				transform.position = Vector3.Lerp (points[index].transform.position, points[index + 1].transform.position, moveTime);
			}
		}
		counter = 0;
		// With four points, segments 0→1, 1→2 and 2→3 play (index 0, 1, 2); at index 2, index + 2
		// equals Count, so the hint returns to startPoint and the countdown restarts.
		if (index + 1 < points.Count && index + 2 < points.Count) {
			index++;
			StartCoroutine ("ShowTutorial");
		} else {
			StartCoroutine ("waitFor7sec");
			image.enabled = false;
            index = 0;
			transform.position = startPoint.transform.position;
		}
	}
}
