/*
 * Plays the delivery sequence: the pizza slides to the courier, the courier walks to the customer,
 * the customer reacts, and a next-order button slides in. Start spawns the customer from the
 * prefab picked by GameMenager.instance.charPrefabIndex and starts the first stage; each stage
 * coroutine ends by starting the next one by name. DeliverOrNot compares the pizza with the order
 * and stores the verdict in reaction and happyWithPizza, which later stages read. takeAnotherOrder
 * slides the button back and plays the scene transition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DeliverSceneController : MonoBehaviour {
	public Characters chars;
	public GameObject deliveryChar;
	public GameObject deliveryCharPizzaPos;
	public GameObject Character;
	public bool toDeliver;
	public Transform centerPoint;
	public Transform right;

	public GameObject canvas;
	public GameObject deliveryPizza;
	private Vector3 startPosDelPizza;
	public GameObject startPosOfDeliveryChar;
	public GameObject startPosOfCharacter;
	public GameObject dialogCloud;
	/// <summary>
	/// Verdict text set by DeliverOrNot; it stays empty until the first comparison.
	/// </summary>
	public string reaction = string.Empty;
	private bool happyWithPizza;
	public GameObject TakeAnotherOrderBtn;
	/// <summary>
	/// Recorded when the button first slides in, so waitGotoMainScene can return it to the same
	/// place.
	/// </summary>
	private Vector3 startPosTakeAnotherOrderBtn = new Vector3 (0, 0, 0);
	// Start is called before the first frame update
	void Start () {
		// Dough scene code compares this value with its own build index to decide what to show on
		// load.
		GameMenager.instance.indexOfScene = SceneManager.GetActiveScene ().buildIndex;
		GameObject.Find ("TransitionScreenHolder/AnimationHolder").GetComponent<Animator> ().Play ("TransitionHide");
		// Saved before any movement so the pizza lerp has a fixed start point.
		startPosDelPizza = deliveryPizza.transform.position;
		SetNewChar ();
		StartCoroutine ("changePosOfPizzaAndDeliveryChar");
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Replaces the placeholder Character with a new instance of the chosen prefab at the same
	/// position, placed just below deliveryPizza in draw order.
	/// </summary>
	public void SetNewChar () {
		Vector3 pos = Character.transform.position;
		Destroy (Character);
		Character = Instantiate (chars.chars[GameMenager.instance.charPrefabIndex], canvas.transform);
		Character.transform.position = pos;
		Character.transform.localScale = new Vector3 (1, 1, 1);
		Character.transform.SetSiblingIndex (deliveryPizza.transform.GetSiblingIndex () - 1);
	}

	/// <summary>
	/// Sets reaction and happyWithPizza from the same check and starts the matching reaction on the
	/// customer's CharController.
	/// </summary>
	public void DeliverOrNot () {
		if (GameMenager.instance.CheckIfPizzaIsSameAsOrdered ()) {
			Debug.Log ("Zadovoljni smo picom :) :) :) ");
			reaction = "Zadovoljan sam pizzom! :) :) :)";
			happyWithPizza = true;
			Character.GetComponent<CharController> ().HappyReaction ();
		} else {
			Debug.Log ("Nismo zadovoljni picom! :( :( :( ");
			reaction = "Nismo zadovoljni picom! :( :( :(";
			happyWithPizza = false;
			Character.GetComponent<CharController> ().UnhappyReaction();
		}
	}

	/// <summary>
	/// After a delay, gives the verdict, walks the customer to centerPoint and, a second later,
	/// shows the reaction text.
	/// </summary>
	IEnumerator waitFor2Sec () {
		yield return new WaitForSeconds (3);
		DeliverOrNot ();
		Character.GetComponent<CharMoveController> ().moveCharTOSomePoint (centerPoint.position);
		yield return new WaitForSeconds (1);
		Character.GetComponent<CharMoveController> ().ReactionOnPizza (reaction);
		yield return new WaitForSeconds (2);
	}

	/// <summary>
	/// Stage one: after one second, slides the pizza to deliveryCharPizzaPos over a two-second
	/// loop.
	/// </summary>
	IEnumerator changePosOfPizzaAndDeliveryChar () {
		Debug.Log ("PIZZA");
		yield return new WaitForSeconds (1);
		float moveTime = 0;
		while (moveTime < 2) {
			moveTime += Time.deltaTime;
			// Past 1.8 s the pizza's first child is hidden, just before the loop ends.
			if (moveTime > 1.8f) {
				deliveryPizza.transform.GetChild (0).gameObject.active = false;
			}
			yield return new WaitForEndOfFrame ();
			// The factor moveTime * 1.2 reaches 1 at about 0.83 s; Vector3.Lerp clamps it, so the
			// pizza rests at the target for the rest of the loop.
			deliveryPizza.transform.position = Vector3.Lerp (startPosDelPizza, deliveryCharPizzaPos.transform.position, moveTime * 1.2f);
		}
		yield return new WaitForSeconds (1);
		StartCoroutine ("changePosOfDeliveryChar");
	}

	/// <summary>
	/// Stage two: settles the verdict, parents the pizza to the courier so it moves along, then
	/// walks the courier to the customer's start point.
	/// </summary>
	IEnumerator changePosOfDeliveryChar () {
		DeliverOrNot ();
		Debug.Log ("Delivery");
		yield return new WaitForSeconds (1);
		deliveryPizza.transform.parent = deliveryChar.transform;
		float moveTime = 0;
		while (moveTime < 2) {
			Debug.Log ("Delivery");
			moveTime += Time.deltaTime;
			yield return new WaitForEndOfFrame ();
			// With raw moveTime as the factor, the walk finishes after one second and the clamped
			// lerp holds the end point for the second.
			deliveryChar.transform.position = Vector3.Lerp (startPosOfDeliveryChar.transform.position, startPosOfCharacter.transform.position, moveTime);
		}
		yield return new WaitForSeconds (1);
		StartCoroutine ("changePosOfCharacter");
	}

	/// <summary>
	/// Stage three: walks the customer toward the courier's start, then fills the dialog cloud from
	/// the customer's happy or unhappy lists according to happyWithPizza.
	/// </summary>
	IEnumerator changePosOfCharacter () {
		deliveryPizza.transform.parent = deliveryChar.transform;
		Debug.Log ("Delivery");
		yield return new WaitForSeconds (1);
		float moveTime = 0;
		while (moveTime < 2) {
			Debug.Log ("Delivery");
			moveTime += Time.deltaTime;
			yield return new WaitForEndOfFrame ();
			Character.transform.position = Vector3.Lerp (startPosOfCharacter.transform.position, startPosOfDeliveryChar.transform.position, moveTime);
		}
		if (happyWithPizza) {
			changePictureInCloud (Character.GetComponent<CharController> ().randomFromHappyList ());
			// Child 0 of the cloud holds the picture and child 1 holds the text.
			dialogCloud.transform.GetChild (1).gameObject.GetComponent<Text> ().text = Character.GetComponent<CharController> ().FromHappyListTxt ();
		} else {
			changePictureInCloud (Character.GetComponent<CharController> ().randomFromUnHappyList ());
			dialogCloud.transform.GetChild (1).gameObject.GetComponent<Text> ().text = Character.GetComponent<CharController> ().FromUnHappyTxt ();
		}

		yield return new WaitForSeconds (2);
		StartCoroutine ("waitFor2SecAndShowBtn");
	}

	/// <summary>
	/// Stage four: hides the cloud, walks the customer back, then slides the next-order button to
	/// the origin and makes it clickable.
	/// </summary>
	IEnumerator waitFor2SecAndShowBtn () {
		dialogCloud.gameObject.active = false;
		float moveTime = 0;
		while (moveTime < 2) {
			print("结束"); 

			UIData._Instance.ShowAd("show");

			Debug.Log ("Delivery");
			moveTime += Time.deltaTime;
			yield return new WaitForEndOfFrame ();
			Character.transform.position = Vector3.Lerp (startPosOfDeliveryChar.transform.position, startPosOfCharacter.transform.position, moveTime);
		}
		// The Animator stays off while the script drives the position and is turned back on after
		// the slide.
		TakeAnotherOrderBtn.GetComponent<Animator> ().enabled = false;
		moveTime = 0;
		startPosTakeAnotherOrderBtn = TakeAnotherOrderBtn.transform.position;
		while (moveTime < 2) {
			Debug.Log ("Delivery");
			moveTime += Time.deltaTime;
			yield return new WaitForEndOfFrame ();
			TakeAnotherOrderBtn.transform.position = Vector3.Lerp (startPosTakeAnotherOrderBtn, new Vector3 (0, 0, 0), moveTime);
		}
		TakeAnotherOrderBtn.GetComponent<Animator> ().enabled = true;
		TakeAnotherOrderBtn.GetComponent<Button> ().interactable = true;
	}

	/// <summary>
	/// Disabling the button first stops a second tap from starting waitGotoMainScene again.
	/// </summary>
	public void takeAnotherOrder () {

		// Overwrites the index recorded in Start with the fixed value 8 before leaving.
		GameMenager.instance.indexOfScene = 8;
		UIData._Instance.ShowAd("show");

		TakeAnotherOrderBtn.GetComponent<Button> ().interactable = false;
		StartCoroutine ("waitGotoMainScene");
	}

	public void changePictureInCloud (Sprite s) {
		dialogCloud.transform.GetChild (0).gameObject.GetComponent<Image> ().sprite = s;
		dialogCloud.gameObject.active = true;
	}

	IEnumerator waitGotoMainScene () {
		TakeAnotherOrderBtn.GetComponent<Animator> ().enabled = false;
		float moveTime = 0;
		Vector3 startPos = TakeAnotherOrderBtn.transform.position;
		while (moveTime < 2) {
			moveTime += Time.deltaTime;
			yield return new WaitForEndOfFrame ();
			// Slides from the origin back to the position saved in startPosTakeAnotherOrderBtn.
			TakeAnotherOrderBtn.transform.position = Vector3.Lerp (new Vector3 (0, 0, 0), startPosTakeAnotherOrderBtn, moveTime);
		}
		// The counter cycles 0, 1, 0: reaching 2 resets it to 0.
		GameMenager.instance.counterForInterstitial++;
		if (GameMenager.instance.counterForInterstitial == 2) {
			GameMenager.instance.counterForInterstitial = 0;
		}
		SoundManager.Instance.Play_ButtonClick ();
		GameObject.Find ("TransitionScreenHolder/AnimationHolder").GetComponent<Animator> ().Play ("TransitionShow");
		GlobalVariables.takeAnotherOrder = true;
		yield return new WaitForSeconds (.5f);
	}
}
