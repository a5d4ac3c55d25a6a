/*
 * Lets the user turn a mill by dragging, with its rotation following the pointer, and plays a
 * grinding animation when the mill touches salt or pepper checkpoints. OnBeginDrag hides the
 * sauce-scene tutorial and sets MillEnabled. While it is set, Update turns the body to face the
 * pointer. OnDrag shows the animation, and sound when allowed, while the parent
 * SaltAndPepperController reports onRightPlaceForUse. OnEndDrag switches these off again and
 * restarts the tutorial's wait coroutine.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MillLunch : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    Camera cam;
    Transform my;
    Rigidbody2D body;
    /// <summary>
    /// Set by OnBeginDrag and cleared by OnEndDrag; Update rotates the body only while it is true.
    /// </summary>
    bool MillEnabled = false;
    public GameObject forAnimation;

     void Awake()
     {
         cam = Camera.main;
         my = GetComponent<Transform>();
         body = GetComponent<Rigidbody2D>();
     }

     private void Update()
     {

        if (MillEnabled)
        {
            // the object must be in Z = 0 for this calculation to work:
            var camToMyDist = cam.transform.position.y - my.position.y;
            // ScreenToWorldPoint reads the z component as the distance in front of the camera at
            // which to place the screen point.
            var myScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, camToMyDist);
            var myMouseWorldPos = cam.ScreenToWorldPoint(myScreenPos);

             var angle = Mathf.Atan2(myMouseWorldPos.y - my.position.y, myMouseWorldPos.x - my.position.x);
            // Converts radians to degrees for Rigidbody2D.rotation; e.g. a pointer one unit right
            // and one unit up of the mill gives Atan2(1,1) = π/4, which becomes 45.
            var angleDeg = 180 / Mathf.PI * angle;
            body.rotation = angleDeg;
        }

    }
	//za propusto 
    void OnTriggerEnter2D(Collider2D col)
    {
        // Only colliders tagged "salt_pepper" count; PassedColl then decides whether the touch
        // advances the circle.
        if (col.gameObject.tag == "salt_pepper")
        {
			col.gameObject.GetComponent<SaltPepperCollider>().PassedColl();
			forAnimation.GetComponent<Animator>().Play("MillAnimation");
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
		Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.SetActive(false);
		MillEnabled = true;

        // At drag start the animation appears only if the shaker is already in place; OnDrag
        // repeats the check so it can appear later in the same drag.
        if (transform.parent.GetComponent<SaltAndPepperController>().onRightPlaceForUse)
        {
            forAnimation.GetComponent<Animator>().enabled = true;
			forAnimation.GetComponent<Image>().enabled = true;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
		// Sound, animator and image are all switched off here, and the tutorial wait is restarted
		// by coroutine name.
		forAnimation.GetComponent<AudioSource>().enabled = false;
		Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.SetActive(true);
		Camera.main.GetComponent<SauceSceneCotroller>().Tutorial.GetComponent<IngridientTutorial>().StartCoroutine("waitFor7sec");
		MillEnabled = false;
		forAnimation.GetComponent<Animator>().enabled = false;
		forAnimation.GetComponent<Image>().enabled = false;
    }

	public void OnDrag(PointerEventData eventData)
	{
		
        if (transform.parent.GetComponent<SaltAndPepperController>().onRightPlaceForUse)
        {
			if (transform.parent.GetComponent<SaltAndPepperController>().onRightPlaceForUse)
			{
				forAnimation.GetComponent<Animator>().enabled = true;
				forAnimation.GetComponent<Animator>().enabled = true;
				forAnimation.GetComponent<Image>().enabled = true;
				// Audio turns on only when both SoundManager flags equal 1.
				if (SoundManager.musicOn == 1 && SoundManager.soundOn == 1)
				forAnimation.GetComponent<AudioSource>().enabled = true;
			}
            
        }
	}
}
