/*
 * Slides a menu object over two-second coroutines between its own starting position, the position
 * of its first child and an assigned point. Start records the two positions. moveObject picks its
 * path from the logo and character_or_order flags and flips forward after each run.
 * moveObjectToScene moves the object toward its destination or the point, disabling its Button
 * during the slide unless character_or_order is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class OnMainSceneScriptForMoveObjects : MonoBehaviour
{
    public Vector3 start, destination;
    public Transform transform, pointForStart;
    public bool logo;
    public bool character_or_order;
    private bool forward = true;
    // Start is called before the first frame update
    void Start()
    {
        transform = GetComponent<Transform>();
        start = transform.position;
        // Both coroutines lerp from the values recorded here, so they depend on Start having run
        // first.
        destination = transform.GetChild(0).transform.position;
    }

    public IEnumerator moveObject()
    {
        float timeForMove = 0;
        while (timeForMove < 2f)
        {
            timeForMove += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            if (logo)
            {
                // t is timeForMove × 0.6, which Lerp clamps to 1 once about 1.67 s have passed, so
                // the object rests at its end for the rest of the loop; after 1 s it is 60% of the
                // way.
                transform.position = Vector3.Lerp(start, pointForStart.position, timeForMove * 0.6f);
            }
            else if(character_or_order)
            {
				transform.position = Vector3.Lerp(destination, start, timeForMove * 0.6f);
            }
            else
            {
                transform.position = Vector3.Lerp(pointForStart.position, start, timeForMove * 0.6f);
            }
        }
        // forward flips on every finished run; only runs that begin with forward true set it to
        // false and may enable the order button.
        if(!forward)
        {
            forward = true;
        }
        else
        {
			forward = false;
			if (gameObject.name == "order")
			{
                transform.GetChild(2).gameObject.GetComponent<Button>().interactable = true;
            }
        }
    }

    public IEnumerator moveObjectToScene()
    {
        if (!character_or_order)
        {
            // The Button is disabled for the slide and enabled again once the loop ends.
            GetComponent<Button>().interactable = false;
		}
        float timeForMove = 0f;
		while (timeForMove < 2f)
		{
			timeForMove += Time.deltaTime;
			yield return new WaitForEndOfFrame();
            if (character_or_order)
            {
                transform.position = Vector3.Lerp(start, destination, timeForMove * 0.6f);
            }
            else
            {
                transform.position = Vector3.Lerp(start, pointForStart.position, timeForMove * 0.6f);
            }
        }
        if (!character_or_order)
        {
            GetComponent<Button>().interactable = true;
        }
    }
}
