/*
 * Drives a draggable UI ladle in the dough and sauce scenes. Once fillreadyforMixing is set, drags
 * move it under the pointer, capped at the height of the "topy" object. While it also sits inside
 * a collider tagged "fillRegion", each drag event calls the active scene controller's Mix(), and a
 * self-restarting coroutine swaps the bowl sprite every 0.3 s and shifts image alpha. Leaving the
 * region stops that chain and the sound, while ending a drag or pausing the app returns the ladle
 * to startPos and re-arms the scene's LadleTutorial. The scene name decides which controller,
 * found on Camera.main, is used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Ladle : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IPointerClickHandler
{
    /// <summary>
    /// Cleared when a drag moves the ladle and set again while it returns to startPos.
    /// </summary>
    public bool learping = true;
    public GameObject bowl;
    private Vector3 startPos;
    /// <summary>
    /// Gate for dragging: while false, OnDrag leaves the ladle where it is. setonstart clears it.
    /// </summary>
    public bool fillreadyforMixing = false;
    /// <summary>
    /// True only between entering and leaving a "fillRegion" trigger; the mixing work in OnDrag
    /// runs only then.
    /// </summary>
    public bool fillMixing;
    public List<Sprite> ingridientsWhenMixing;
    private int alphacColor = 0;
    public Image imageForChangeIngWhenMixing;
    /// <summary>
    /// Set on entering the fill region and cleared on leaving; in the dough scene it is an extra
    /// condition for turning the sound on.
    /// </summary>
    private bool soundOn = false;
    /// <summary>
    /// Next sprite to show from ingridientsWhenMixing; it wraps to 0 when it reaches the list's
    /// count.
    /// </summary>
    public int indexForIngridientsWhenMixing = 0;
    public bool mixing;
    /// <summary>
    /// Guards against starting a second sprite-cycling chain; it is reset on leaving the region, on
    /// drag end and on pause.
    /// </summary>
    public bool changeIngStarted = false;

    public GameObject topy;
    // Start is called before the first frame update
    void Start()
    {
        // Its y is the ceiling the ladle may be dragged up to.
        topy =  GameObject.Find("topy");
        // Home position for every return; its z is kept while dragging so the ladle stays at its
        // original depth.
        startPos = transform.position;
        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            // Each scene's controller supplies the bowl image whose sprite and alpha the mixing
            // coroutine changes; in any other scene the field keeps its Inspector value.
            imageForChangeIngWhenMixing = Camera.main.GetComponent<DoughSceneController>().imageAfterIngridientsInBowl;
        }

        if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            imageForChangeIngWhenMixing = Camera.main.GetComponent<SauceSceneCotroller>().imageAfterIngridientsInBowl;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    public void OnDrag(PointerEventData eventData)
    {
        // Cleared first, so the check below passes whenever fillreadyforMixing is true.
        learping = false;
        if (fillreadyforMixing && !learping)
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(pos.x, pos.y, startPos.z);
            // Clamp the height: below topy the pointer's y is used as is, and at or above it the
            // ladle stops at topy's y. Example: with topy at y 2, a pointer at y 3.5 gives 2 and a
            // pointer at y 1 gives 1.
            if (topy.transform.position.y > pos.y)
            {
                transform.position = new Vector3(pos.x, pos.y, transform.position.z); 
            }
            else
            {
                transform.position = new Vector3(pos.x, topy.transform.position.y, transform.position.z); 
            }

            // Mix() is called on every drag event while inside the region, not once per entry.
            if (fillMixing)
            {
                if (SceneManager.GetActiveScene().name == "MakeSauce")
                {
                    Camera.main.GetComponent<SauceSceneCotroller>().Mix();
                    mixing = true;
                    // Sound needs both the music and sound settings at 1; this branch does not
                    // check the trigger's soundOn, unlike the dough branch.
                    if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                    {
                        gameObject.GetComponent<AudioSource>().enabled = true;
                    }
                    // The flag keeps repeated drag events from launching parallel chains; the
                    // trigger entry may already have started one.
                    if (!changeIngStarted)
                    {
                        changeIngStarted = true;
                        StartCoroutine("waitForSecAndChangeSpriteInBowlWhenMixing");   
                    }
                }
                else if (SceneManager.GetActiveScene().name == "MakeDough")
                {
                    Camera.main.GetComponent<DoughSceneController>().Mix();
                    if (soundOn == true && SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                    {
                        gameObject.GetComponent<AudioSource>().enabled = true;
                    }
                        mixing = true; 
                        if (!changeIngStarted)
                        {
                            changeIngStarted = true;
                            StartCoroutine("waitForSecAndChangeSpriteInBowlWhenMixing");
                        }
                }
            }
        }
    }

    /// <summary>
    /// Runs one tick per call: if mixing is true it waits 0.3 s, shows the next sprite, changes
    /// alpha and restarts itself by name. Ticks therefore continue every 0.3 s until a call finds
    /// mixing false, or StopAllCoroutines runs on leaving the region.
    /// </summary>
    private IEnumerator waitForSecAndChangeSpriteInBowlWhenMixing()
    {
        if (mixing == true)
        {
            yield return new WaitForSeconds(0.3f); 
            // Wraps the index. Example with 3 sprites: ticks show indices 0, 1 and 2, then index 3
            // equals Count and resets to 0.
            if (indexForIngridientsWhenMixing == ingridientsWhenMixing.Count)
            {
                indexForIngridientsWhenMixing = 0;
            }
            // Checked again because the flag may change during the 0.3 s wait; when it is cleared,
            // the sprite stays but the alpha step below still applies.
            if (mixing == true)
            {
                if (indexForIngridientsWhenMixing < ingridientsWhenMixing.Count)
                {
                    imageForChangeIngWhenMixing.sprite = ingridientsWhenMixing[indexForIngridientsWhenMixing];
                }
                else
                {
                    indexForIngridientsWhenMixing = 0;
                    imageForChangeIngWhenMixing.sprite = ingridientsWhenMixing[indexForIngridientsWhenMixing];
                }
            }

            

            var currentImgColor = imageForChangeIngWhenMixing.color;

            if (SceneManager.GetActiveScene().name == "MakeSauce")
            {
                // The sauce image fades in: alpha rises by 0.07 per tick, so from 0 it passes 1
                // after 15 ticks, about 4.5 s of mixing.
                imageForChangeIngWhenMixing.color = new Color(currentImgColor.r, currentImgColor.g, currentImgColor.b, currentImgColor.a + 0.07f);
            }

            if (SceneManager.GetActiveScene().name == "MakeDough")
            {
                // Dough: the dough-shape image gains 0.3 alpha per tick, passing 1 after four
                // ticks from 0, while the ingredient image loses 0.035 per tick.
                var currentImageColor = Camera.main.GetComponent<DoughSceneController>().DoughShapeInBowl.GetComponent<Image>().color;
                Camera.main.GetComponent<DoughSceneController>().DoughShapeInBowl.GetComponent<Image>().color = new Color(currentImageColor.r, currentImageColor.g, currentImageColor.b, currentImageColor.a + 0.3f);
                imageForChangeIngWhenMixing.color = new Color(currentImgColor.r, currentImgColor.g, currentImgColor.b, currentImgColor.a - 0.035f);
            }
            // Advanced after the swap so the next tick shows the following sprite; the restart by
            // name is what keeps the cycle going.
            indexForIngridientsWhenMixing += 1;
            StartCoroutine("waitForSecAndChangeSpriteInBowlWhenMixing");
        }
        
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        learping = true;
        // Starts the 2 s return to startPos; OnBeginDrag stops it by the same name.
        StartCoroutine("setRollOnStartPos");
        
        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            // Only while the dough step is active: re-enabling the tutorial and zeroing its
            // counter restarts its idle count, and its parent object is hidden.
            if (Camera.main.GetComponent<DoughSceneController>().doughMaking.active)
            {
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.GetComponent<LadleTutorial>().tutorialEnabled = true;
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.GetComponent<LadleTutorial>().counter = 0;
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.transform.parent.gameObject.active = false;
                // Cleared so the next entry into the fill region can start a new sprite chain.
                changeIngStarted = false;
            }
        }

        if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            // The sauce scene needs no step check; after the two writes the tutorial's parent ends
            // hidden.
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.GetComponent<LadleTutorial>().tutorialEnabled = true;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.transform.parent.gameObject.active = true;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.GetComponent<LadleTutorial>().counter = 0;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.transform.parent.gameObject.active = false;
            changeIngStarted = false;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Moving to the last sibling index draws the ladle above the other children of its parent.
        transform.SetSiblingIndex(transform.parent.childCount - 1);
        // A grab stops the return to startPos, so the ladle follows the pointer at once.
        StopCoroutine("setRollOnStartPos");
        if (SceneManager.GetActiveScene().name == "MakeDough" && Camera.main.GetComponent<DoughSceneController>().doughMaking.active)
        {
            // Disabling the tutorial makes LadleTutorial.Update hide its image, zero its counter
            // and park it at points[0] every frame until it is re-enabled.
            Camera.main.GetComponent<DoughSceneController>().LadleTutorial.GetComponent<LadleTutorial>().tutorialEnabled = false;
            Camera.main.GetComponent<DoughSceneController>().LadleTutorial.transform.parent.gameObject.active = false;
        }
        
        if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.GetComponent<LadleTutorial>().tutorialEnabled = false;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.transform.parent.gameObject.active = false;
        }
    }
    
    public void OnPointerClick(PointerEventData eventData)
    {
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        // Leaving the bowl region ends mixing: StopAllCoroutines halts the sprite chain and also
        // any running return to startPos.
        if (col.gameObject.tag == "fillRegion")
        {
            fillMixing = false;
            soundOn = false;
            mixing = false;
            learping = true;
            changeIngStarted = false;
            StopAllCoroutines();
            gameObject.GetComponent<AudioSource>().enabled = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "fillRegion")
        {
            // mixing must be true before the chain starts, because each tick ends at once when it
            // finds the flag false.
            fillMixing = true;
            mixing = true;
            soundOn = true;
            if (!changeIngStarted)
            {
                changeIngStarted = true;
                StartCoroutine("waitForSecAndChangeSpriteInBowlWhenMixing");
            }
        }
    }

    /// <summary>
    /// Sends the ladle home and blocks further dragging until fillreadyforMixing is set true again.
    /// </summary>
    public void setonstart()
    {
        StartCoroutine("setRollOnStartPos");
        fillreadyforMixing = false;
    }


    /// <summary>
    /// A lerp factor of 1 snaps the ladle straight to startPos. The loop repeats this every frame
    /// for 2 s, pinning it there until a new grab stops it, and then clears learping.
    /// </summary>
    private IEnumerator setRollOnStartPos()
    {
        learping = true;
        float moveTime = 0.0f;
        while (moveTime < 2f)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            transform.position = Vector3.Lerp(transform.position, startPos,1);
        }

        learping = false;
    }

    void pausedFunc()
    {
        // Unlike OnEndDrag, the ladle is placed at startPos directly, without the coroutine, and
        // then the same tutorial reset runs.
        learping = true;
        transform.position = startPos;
        if (SceneManager.GetActiveScene().name == "MakeDough")
        {
            if (Camera.main.GetComponent<DoughSceneController>().doughMaking.active)
            {
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.GetComponent<LadleTutorial>().tutorialEnabled = true;
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.GetComponent<LadleTutorial>().counter = 0;
                Camera.main.GetComponent<DoughSceneController>().LadleTutorial.transform.parent.gameObject.active = false;
                changeIngStarted = false;
            }
        }

        if (SceneManager.GetActiveScene().name == "MakeSauce")
        {
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.GetComponent<LadleTutorial>().tutorialEnabled = true;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.transform.parent.gameObject.active = true;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.GetComponent<LadleTutorial>().counter = 0;
            Camera.main.GetComponent<SauceSceneCotroller>().ladleTutorial.transform.parent.gameObject.active = false;
            changeIngStarted = false;
        }
    }

    void OnApplicationPause(bool paused) {
        // Only the move to the background runs the reset; resuming does nothing here.
        if (paused) {
            pausedFunc();
        }
    }
}
