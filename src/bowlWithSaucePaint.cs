/*
 * Runs a draggable sauce bowl for the painting step. A looping coroutine animates the sauce image,
 * and dragging moves the bowl under the pointer. When the bowl touches the Plate collider, it
 * shows the sauce, flags the pizza and plays a sound. The first drag only switches the scene into
 * paint mode. After that, releasing the bowl eases it back to where it started, and pausing the
 * app restores the tutorial and snaps the bowl home.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class bowlWithSaucePaint : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{

    private Vector3 startPos;
    public bool draging;
    public List<Sprite> sprites;
    /// <summary>
    /// This index into sprites cycles 0, 1, 2, so sprites needs at least three entries.
    /// </summary>
    private int counterForSptes;
    public GameObject sauceImage;
    public GameObject topy;
    void Start()
    {
        topy = GameObject.Find("topy");
        startPos = transform.position;
        StartCoroutine("changeImageOFsauce");
    }

    void Update()
    {

    }

    /// <summary>
    /// The coroutine restarts itself after each step, so the image changes every 0.2 seconds.
    /// </summary>
    IEnumerator changeImageOFsauce()
    {
        yield return new WaitForSeconds(0.2f);

        sauceImage.GetComponent<Image>().sprite = sprites[counterForSptes];
        counterForSptes++;
        if (counterForSptes > 2)
        {
            counterForSptes = 0;
        }
        StartCoroutine("changeImageOFsauce");
    }

    public void OnDrag(PointerEventData eventData)
    {
        tutorialEnabled = false;
        draging=true;
        if (Camera.main.GetComponent<PaintSauceSceneController>().btnPaintPressed == true)
        {
            transform.rotation = Quaternion.Euler(0, 0, 22);
            Vector3 theMOuse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The bowl follows the pointer but never rises above topy. For example, a pointer at y
            // 5 with topy at 3 puts the bowl at y 3.
            if (topy.transform.position.y > theMOuse.y)
            {
                transform.position = new Vector3(theMOuse.x, theMOuse.y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(theMOuse.x, topy.transform.position.y, transform.position.z);
            }

        }
        else
        {
            Camera.main.GetComponent<PaintSauceSceneController>().btnPaintPressed = true;
            GameObject.Find("Canvas").GetComponent<PaintDemoController>().SetUpVectorBrushType2();
        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        // The first OnDrag clears tutorialEnabled, so the tutorial comes back only if the drag
        // never moved.
        if (tutorialEnabled)
        {
            Camera.main.GetComponent<PaintSauceSceneController>().tutorial.active = true;
            Camera.main.GetComponent<PaintSauceSceneController>().tutorial.GetComponent<PaintTutorial>().startTimer();
        }
        GetComponent<AudioSource>().enabled = false;
        if (Camera.main.GetComponent<PaintSauceSceneController>().btnPaintPressed == true)
        {
            StartCoroutine("putBowlWithSauceBack");
        }

        sauceImage.active = false;
        draging = false;

    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        Camera.main.GetComponent<PaintSauceSceneController>().tutorial.active = false;
    }
    IEnumerator putBowlWithSauceBack()
    {
        transform.rotation = Quaternion.Euler(0, 0, 0);
        float moveTime = 0;
        while (moveTime < 1)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();

            // The lerp factor grows with moveTime up to about a third, so each frame the bowl
            // closes a larger share of the remaining gap. At moveTime 0.5 it moves about 17
            // percent of the way.
            transform.position = Vector3.Lerp(transform.position, startPos, moveTime / 3);
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        sauceImage.active = false;
        GetComponent<AudioSource>().enabled = false;
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "Plate")
        {
            sauceImage.active = true;
            GameMenager.instance.pizza.putSauceOnPizza = true;
            // Sound plays only when both the music and sound settings equal 1.
            if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
            {
                GetComponent<AudioSource>().enabled = true;
            }
        }
    }

    void pausedFunc()
    {
        Camera.main.GetComponent<PaintSauceSceneController>().tutorial.active = true;
        Camera.main.GetComponent<PaintSauceSceneController>().tutorial.GetComponent<PaintTutorial>().startTimer();
        if (Camera.main.GetComponent<PaintSauceSceneController>().btnPaintPressed == true)
        {

            transform.rotation = Quaternion.Euler(0, 0, 0);
            transform.position = startPos;
        }
        sauceImage.active = false;
        draging = false;
    }
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
        // Code that runs when the Activity loses input focus
          pausedFunc();
        }
    }

    /// <summary>
    /// Stays true until the first drag event, and nothing here sets it back.
    /// </summary>
    bool tutorialEnabled = true;
}
