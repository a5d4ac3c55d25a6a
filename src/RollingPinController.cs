/*
 * Lets the user drag a rolling pin over dough. OnDrag moves it to the pointer, with its height
 * capped at the "topy" object. While the pin overlaps a "dough" trigger, OnDrag calls Stretch on
 * the parent's StretchDought and plays sound if it is allowed. On drag end or app pause the pin
 * returns to its start position and re-arms the stretch tutorial. If the parent's slider then
 * equals 1, showScrollAndHideRollingPin is called. learping blocks dragging during the return
 * glide, and canDrag false blocks it from then on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class RollingPinController : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    GameObject stretchPanel;
    public bool stretchingDough;
    public bool dragging;
    /// <summary>
    /// Static, so every instance shares the position recorded by whichever Start ran last.
    /// </summary>
    public static Vector3 startPos;
    bool learping;
	public float x,y,z;
	bool soundOn;
	public bool canDrag = true;

	public GameObject topy;

    // Start is called before the first frame update
    void Start()
    {
		topy = GameObject.Find("topy");
		startPos = transform.position;
        stretchPanel = transform.parent.gameObject;
		x = transform.position.x;
		y = transform.position.y;
		z = transform.position.z;
		canDrag = true;
    }

    public void OnDrag(PointerEventData eventData)
	{
		// Drags are ignored while the pin glides back, or after
		// endDragingAndBackToStartPositionAndDisable has cleared canDrag.
		if (!learping && canDrag)
		{
            Debug.Log("DRAG");
			Vector3 posOfMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// A pointer above topy keeps its x but is clamped to topy's y.
			if(topy.transform.position.y > posOfMouse.y){
				transform.position = new Vector3(posOfMouse.x, posOfMouse.y, transform.position.z);
				
			}else{
				transform.position = new Vector3(posOfMouse.x, topy.transform.position.y, transform.position.z);
			}
			// Local z is forced back to 0 after the world-space move.
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
			if (stretchingDough)
			{
				stretchPanel.GetComponent<StretchDought>().Stretch();
				if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
				{
					GetComponent<AudioSource>().enabled = true;
				}
			}
				
		}
		
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		dragging = false;
		learping = true;
		StartCoroutine("setRollOnStartPos");
		Camera.main.GetComponent<DoughSceneController>().TutorialStretch.GetComponent<DoughStretchTutorial>().counter = 0;
		Camera.main.GetComponent<DoughSceneController>().TutorialStretch.GetComponent<DoughStretchTutorial>().tutorialEnabled = true;
	}

	public void endDragingAndBackToStartPositionAndDisable()
    {
		learping = true;
		StartCoroutine("setRollOnStartPos");
		canDrag = false;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		dragging = true;
		Camera.main.GetComponent<DoughSceneController>().TutorialStretch.GetComponent<DoughStretchTutorial>().tutorialEnabled = false;
	}

	void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "dough")
        {
            stretchingDough = true;
			Debug.Log("STRETCH");
			soundOn = true;
		}
    }

    void OnTriggerExit2D(Collider2D col)
    {
        // Leaving any trigger, not only dough, stops stretching and sound.
        stretchingDough = false;
		soundOn = false;
		GetComponent<AudioSource>().enabled = false;

	}

	IEnumerator setRollOnStartPos()
	{
		float moveTime = 0;

		while(moveTime < 1)
		{
			moveTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
				// Each frame lerps from the current position with t = moveTime/8, easing toward
				// startPos; when moveTime reaches 1 the loop stops even if the pin has not fully
				// arrived.
				transform.position = Vector3.Lerp(transform.position, startPos, moveTime/8);
		}

		learping = false;
		
        // The scroll is shown only when the slider value equals exactly 1.
        if (transform.parent.gameObject.GetComponent<StretchDought>().slider.value == 1)
        {
			transform.parent.gameObject.GetComponent<StretchDought>().showScrollAndHideRollingPin();
        }
	}

	private void pausedFunc()
	{
		dragging = false;
		transform.position = startPos;
		Camera.main.GetComponent<DoughSceneController>().TutorialStretch.GetComponent<DoughStretchTutorial>().counter = 0;
		Camera.main.GetComponent<DoughSceneController>().TutorialStretch.GetComponent<DoughStretchTutorial>().tutorialEnabled = true;
		learping = false;
		// A pause snaps the pin back at once and runs the same finish check as the glide.
		if (transform.parent.gameObject.GetComponent<StretchDought>().slider.value == 1)
		{
			transform.parent.gameObject.GetComponent<StretchDought>().showScrollAndHideRollingPin();
		}
	}

	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			pausedFunc();
		}
	}
}
