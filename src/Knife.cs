/*
 * Runs a draggable knife that cuts an object line by line: dragging moves it only up and down
 * along the current cut line, between that line's two points. Hitting an endPoint trigger either
 * marks the line cut and glides the knife to the next line's start, or on the last line plays the
 * end animations, destroys the object after a second and returns the knife to its stand. The knife
 * works through objForCutScript.index and the cuting_possible, moveenabled and TriggerEntered
 * flags. pozicioniran must be set before a drag can cut, and moveenabled only becomes true once
 * the knife has reached a line start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Knife : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IPointerClickHandler
{
    public GameObject forCut;
    public GameObject knifeStartPos;
    public ObjForCutting objForCutScript;

    public bool cuting_possible;
    /// <summary>
    /// Checked in OnBeginDrag: a drag only enables cutting when this is true.
    /// </summary>
    public bool pozicioniran;


    public Point nextOne;

    public Vector3 startPosition;
    public Vector3 knifeStand;

    /// <summary>
    /// Set while the finished object is removed and the knife goes back, so the last-line branch
    /// cannot fire a second time.
    /// </summary>
    public bool TriggerEntered;

    public bool moveenabled;

    public bool horizontalCut;

    public GameObject TutorialCut;


    private void Start()
    {
        // The knife's first parent is its stand; it then moves up to the grandparent, whose
        // children hold the object tagged forCut.
        knifeStartPos = transform.parent.gameObject;
        Transform draggableParent = transform.parent.transform.parent;

        transform.parent = draggableParent;


        foreach (Transform child in transform.parent.transform)
        {

            if (child.gameObject.tag == "forCut")
            {
                forCut = child.gameObject;
                // The cutting script is read from the new parent, not from the forCut child.
                objForCutScript = transform.parent.GetComponent<ObjForCutting>();
            }
        }
        knifeStand = transform.position;
        startPosition = transform.position;
        // Dragging stays blocked until SetToNextStartPoint has placed the knife on a line.
        moveenabled = false;

    }


    private void Update()
    {

    }

    public void OnDrag(PointerEventData eventData)
    {
        if (cuting_possible && moveenabled)
        {
            if (forCut != null)
            {
                TutorialCut.active = false;
                Vector3 camPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // X is pinned to the current line's p1 and Y follows the pointer, so the knife can
                // only move along the cut line.
                transform.position = new Vector2(objForCutScript.points[objForCutScript.index].p1.transform.position.x, camPos.y);
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);

                // Clamps Y between p2 and p1: with p1.y = 2, p2.y = -1 and the pointer at y = 3
                // the knife snaps to p1.
                if (transform.position.y > objForCutScript.points[objForCutScript.index].p1.transform.position.y)
                {
                    transform.position = objForCutScript.points[objForCutScript.index].p1.transform.position;
                }
                else if (transform.position.y < objForCutScript.points[objForCutScript.index].p2.transform.position.y)
                {
                    transform.position = objForCutScript.points[objForCutScript.index].p2.transform.position;
                }
                else
                {
                    transform.position = new Vector2(objForCutScript.points[objForCutScript.index].p1.transform.position.x, camPos.y);
                    // Local Z is reset to 0 after each world move so the knife stays in its
                    // parent's plane.
                    transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
                }
            }

            
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        TutorialCut.active = false;
    }
    public void endDragingAndBackToStartPositionAndDisable()
    {
        
       
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (pozicioniran)
        {
            cuting_possible = true;
        }
        
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Each endPoint hit clears cuting_possible, so the next line needs a fresh drag.
        if (col.gameObject.tag == "endPoint")
        {
          

            cuting_possible = false;
            if(moveenabled)
            {
                // The last line is reached when index + 1 >= points.Count: with 3 lines that
                // happens at index 2.
                if (objForCutScript.index + 1 >= objForCutScript.points.Count && !TriggerEntered)
                {
                    Debug.Log("KRAJ");
                    moveenabled = false;

                    // Only Tomato and Garlic play the extra end animations, chosen by the object's
                    // name.
                    if (forCut.GetComponent<ObjForCutting>().name == "Tomato")
                    {
                        forCut.GetComponent<ObjForCutting>().part2Animation();
                        forCut.GetComponent<ObjForCutting>().part3Animation();

                    }
                    else if (forCut.GetComponent<ObjForCutting>().name == "Garlic")
                    {
                        forCut.GetComponent<ObjForCutting>().part3Animation();

                    }
                    StartCoroutine("waitForSecThenTakeNextObjForCut");

                    // Sound plays only when both the music and sound settings are 1.
                    if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                    {
                        GetComponent<AudioSource>().Play();
                    }

                }
                else
                {
                    if(!objForCutScript.points[objForCutScript.index].cutted)
                    {
                        if (forCut != null)
                        {

                            startPosition = objForCutScript.points[objForCutScript.index].p2.transform.position;
                            // This line is marked cut before the index moves on to the next one.
                            objForCutScript.points[objForCutScript.index].cutted = true;
                            objForCutScript.index++;
                            // The knife is parented to the next line's p1, and the move coroutine
                            // then glides it there from the old p2.
                            this.transform.SetParent(objForCutScript.points[objForCutScript.index].p1.transform);
                            StartCoroutine("SetToNextStartPoint");
                            Debug.Log("Cut");
                            forCut.GetComponent<ObjForCutting>().part1Animation();

                            if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
                            {
                                GetComponent<AudioSource>().Play();
                            }

                        }

                    }
              

                }
            }
          

        }

    }

    /// <summary>
    /// One second after the last cut, removes the object, sends the knife back to its stand and
    /// rewinds the line index.
    /// </summary>
    IEnumerator waitForSecThenTakeNextObjForCut()
    {

        yield return new WaitForSeconds(1);

        Destroy(forCut);
        forCut = null;
        TriggerEntered = true;
        transform.SetParent(knifeStartPos.transform);
        cuting_possible = false;
        pozicioniran = false;
        // The index still points at the last line here, so the return trip starts from its p2.
        startPosition = objForCutScript.points[objForCutScript.index].p2.transform.position;

        StartCoroutine("SetToKnifeStandPoint");
        // Reset after the return coroutine has started; that coroutine reads startPosition and
        // knifeStand, not the index.
        objForCutScript.index = 0;

    }


    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "endPoint")
        {
            Debug.Log("Napustam: " + col.gameObject.name);
        }
    }

    /// <summary>
    /// Glides the knife from startPosition to the current line's p1, then allows dragging and
    /// points the cut hint at that line.
    /// </summary>
    public IEnumerator SetToNextStartPoint()
    {

        Transform parent = transform.parent;
        // During the glide the knife hangs under p1's grandparent, and p1 is made its parent again
        // at the end.
        transform.parent = transform.parent.transform.parent.transform;
        float timeForMove = 0;

        while (timeForMove < 1)
        {
            timeForMove += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            Debug.Log(objForCutScript.name);
            moveenabled = false;
            // The factor timeForMove * 1.8 clamps at 1, so the knife arrives after about 0.56 s
            // and rests until one second has passed.
            transform.position = Vector3.Lerp(startPosition, objForCutScript.points[objForCutScript.index].p1.transform.position, timeForMove * 1.8f);
        }
        transform.parent = parent;
        moveenabled = true;
        TutorialCut.GetComponent<UnityEngine.UI.Image>().enabled = false;
        TutorialCut.active = true;
        // The cutting hint points at the line that is now current.
        TutorialCut.GetComponent<CuttingTutorial>().ChangePoints(forCut.GetComponent<ObjForCutting>().points[objForCutScript.index].p1, forCut.GetComponent<ObjForCutting>().points[objForCutScript.index].p2);
    }

    /// <summary>
    /// Glides the knife back to its stand over the same timing, then re-arms the finish check and
    /// asks the sauce controller for the next object.
    /// </summary>
    private IEnumerator SetToKnifeStandPoint()
    {
        Debug.Log("GOBACK");

        float timeForMove = 0;

        while (timeForMove < 1)
        {
            timeForMove += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            transform.position = Vector3.Lerp(startPosition, knifeStand, timeForMove * 1.8f);
        }
        TriggerEntered = false;
        startPosition = knifeStand;

        Camera.main.GetComponent<SauceSceneCotroller>().putNextCutObjOnStand();

    }


}
