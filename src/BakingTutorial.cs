/*
 * Runs a hint animation on the baking screen. Start records the position and starts a one-second
 * countdown; when it ends, the Animator plays "action" unless baking has begun or the tutorial is
 * off. HideElements and ShowElements bracket the hint: the first disables five objects and the
 * clock button, and the second restores them, resets the Animator to "def" and starts a
 * seven-second countdown. Both countdowns share alreadyPlayed, so once one has passed its check
 * the other returns at once, and "action" is played by them at most once per component.
 */
using UnityEngine;
using System.Collections;

public class BakingTutorial : MonoBehaviour {
    [Header("Obejcts to hide while animation is running")]
    public GameObject obj1;
    public GameObject obj2;
    public GameObject obj3;
    public GameObject obj4;
    public GameObject obj5;
    public Transform heaters;
    public Transform OnOff;
    public Transform temperature;
    public Vector3 startPos;
    public bool stopTutorial;
    public int counter = 0;
    public bool tuorialInThisSceneEnabled = true;
    public Transform pointOfPizza;
    public bool bakingStartedStopTutorial = false;
    public bool tutorialPlaying = false;
    bool alreadyPlayed = false;
    public GameObject buttonClock;
    // Use this for initialization
    void Start() {
        startPos = gameObject.transform.position;
        StartCoroutine("waitFor1Sec");
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// tutorialPlaying is true only between this call and ShowElements; all five object fields and
    /// buttonClock must be assigned.
    /// </summary>
    public void HideElements() {
        tutorialPlaying = true;
        buttonClock.GetComponent<UnityEngine.UI.Button>().interactable = false;
        obj1.active= false;
        obj2.active = false;
        obj3.active = false;
        obj4.active = false;
        obj5.active = false;
    }

    public void ShowElements() {
        tutorialPlaying = false;
        buttonClock.GetComponent<UnityEngine.UI.Button>().interactable = true;
        obj1.active = true;
        obj2.active = true;
        obj3.active = true;
        obj4.active = true;
        obj5.active = true;
        // StopAllCoroutines comes after the reset, so a countdown still running is ended before
        // the new one starts.
        this.GetComponent<Animator>().Play("def");
        StopAllCoroutines();
        // Unity refuses to start a coroutine on an inactive object, hence the check.
        if (this.gameObject.active) {
            StartCoroutine("waitFor7Sec");
        }
    }

    IEnumerator waitFor7Sec() {
        // The flag set here is the one waitFor1Sec also sets; after Start's countdown has begun,
        // this one does nothing.
        if (tuorialInThisSceneEnabled&& !alreadyPlayed) {
            alreadyPlayed = true;
            counter = 0;
            while (counter < 7) {
                // The baking flag is read once per second, so baking that starts mid-count ends
                // the countdown within one second.
                if (!bakingStartedStopTutorial) {
                    yield return new WaitForSeconds(1f);
                    counter++;
                } else {
                    // This stops every coroutine on the component, not just this one.
                    StopAllCoroutines();
                    yield break;
                }
            }
            // Checked again because the flags can change during the last wait.
            if (tuorialInThisSceneEnabled && !bakingStartedStopTutorial) { this.GetComponent<Animator>().Play("action"); }
            
        }
    }
    IEnumerator waitFor1Sec() {
        if (tuorialInThisSceneEnabled && !alreadyPlayed) {
            alreadyPlayed = true;
            counter = 0;
            while (counter < 1) {
                if (!bakingStartedStopTutorial) {
                    yield return new WaitForSeconds(1f);
                    counter++;
                } else {
                    StopAllCoroutines();
                    yield break;
                }
            }
            // Same as waitFor7Sec with a one-second count; it is the one Start launches.
            if (tuorialInThisSceneEnabled && !bakingStartedStopTutorial) { this.GetComponent<Animator>().Play("action"); }

        }
    }
}
