/*
 * Runs the dough screen in three panels: choosing a dough type, adding ingredients to a bowl and
 * mixing, then stretching. Start shows the type panel and either builds one choice button per
 * entry in doughs.testa or, when GameMenager's recorded scene index is higher than this scene's
 * build index, restores the saved dough and jumps to stretching. chooseDough lays out the
 * ingredients. CheckIfAllIngridientsAreInBowl unlocks mixing once indexOfIngridient reaches the
 * ingredient count, and Mix fills the slider. activePanelIndex steers Foward and Back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DoughSceneController : MonoBehaviour {
	public Doughs doughs;
	public Dough choosenDough;
	/// <summary>
	/// Compared with the dough's ingredient count to detect completion, and used to pick the table
	/// slot the tutorial points at next.
	/// </summary>
	public int indexOfIngridient;
	public bool isDoughReadyForMixing;
	public bool tutorialsEnabled = true;
	public GameObject Scroll;
	public List<GameObject> ingridientsOnTable;
	public List<GameObject> labelsNamesOnTable;
	public GameObject choseDoughBtnPrefab;
	public Slider slider;
	public GameObject ladle;
	public Image imageAfterIngridientsInBowl;
	public GameObject fillPointAnimations;
	public GameObject pointForSliderIfAscpect3_4;

	public GameObject DoughTypes;
	public GameObject DoughPrefBtn;
	public GameObject forwardBtn;
	public GameObject backBtn;
	public GameObject forwardBtnStretch;
	public GameObject backBtnStretch;
	/// <summary>
	/// 0 while the making panel is shown, 1 on the stretching panel; Back and Foward branch on it.
	/// </summary>
	public int activePanelIndex;
	public GameObject doughType;
	public GameObject doughMaking;
	public GameObject doughStretching;
	public GameObject Tutorial;
	public GameObject fillPoint;
	public GameObject LadleTutorialPanel;
	public GameObject LadleTutorial;
	public GameObject TutorialStretch;
	public GameObject topy;
	public GameObject DoughShapeInBowl;
	void Start () { 
		SoundManager.Instance.Stop_MenuMusic ();
		SoundManager.Instance.gameplayMusic.Play ();
		SoundManager.Instance.gameplayMusic.loop = true;
		// The GameMenager flag is cleared at the end of Start, so later loads of this scene run
		// without tutorials.
		if (GameMenager.instance.TutorialEnabledOnDoughScene == false) {
			tutorialsEnabled = false;
			Tutorial.GetComponent<IngridientTutorial> ().tuorialInThisSceneEnabled = false;
			LadleTutorial.GetComponent<LadleTutorial> ().tuorialInThisSceneEnabled = false;
			TutorialStretch.GetComponent<DoughStretchTutorial> ().tuorialInThisSceneEnabled = false;
		}
		// An aspect between 0.73 and 0.77 covers 3:4 (0.75); for that shape the slider moves to a
		// dedicated point.
		if (Camera.main.aspect < 0.77 && Camera.main.aspect > 0.73) {
			pointForSliderIfAscpect3_4.active = true;
			slider.transform.position = pointForSliderIfAscpect3_4.transform.position;
		}
		// The hide transition plays only when arriving from a different scene index.
		if (GameMenager.instance.indexOfScene != SceneManager.GetActiveScene ().buildIndex) {
			GameObject.Find ("TransitionScreenHolder/AnimationHolder").GetComponent<Animator> ().Play ("TransitionHide");
		}
		doughMaking.active = false;
		doughStretching.active = false;
		doughType.active = true;
		// Slot 0 is made draggable before every slot is hidden; chooseDough later shows as many
		// slots as the dough needs.
		ingridientsOnTable[0].GetComponent<IngridientDragController> ().enabledForDrag = true;
		foreach (GameObject i in ingridientsOnTable) {
			i.active = false;
		}
		// Restores GameMenager.instance.pizza.dough and its stretch sprites, then opens stretching
		// directly and skips the type choice.
		if (GameMenager.instance.indexOfScene > SceneManager.GetActiveScene ().buildIndex) {
			chooseDough (GameMenager.instance.pizza.dough);
			doughStretching.transform.GetChild (0).gameObject.GetComponent<StretchDought> ().Dough.GetComponent<Image> ().sprite = choosenDough.StetchDough;
			doughStretching.transform.GetChild (0).gameObject.GetComponent<StretchDought> ().DoughBeforeStretch.GetComponent<Image> ().sprite = choosenDough.DoughPicture;
			GoToStretchScreen ();
		} else {
			ChooseDoughsInit ();
		}
		// Written after the comparisons above, which need the previous value.
		GameMenager.instance.indexOfScene = SceneManager.GetActiveScene ().buildIndex;
		GameMenager.instance.TutorialEnabledOnDoughScene = false;
	}

	/// <summary>
	/// Shows the stretching panel in the dough's colour: the unstretched image keeps the colour as
	/// is, while the stretched one starts at alpha 0.
	/// </summary>
	public void GoToStretchScreen () {
		activePanelIndex = 1;
		doughMaking.active = false;
		doughStretching.active = true;
		activePanelIndex = 1;
		forwardBtnStretch.active = false;
		TutorialStretch.active = true;
		doughStretching.transform.GetChild (0).gameObject.GetComponent<StretchDought> ().DoughBeforeStretch.GetComponent<Image> ().color = GameMenager.instance.pizza.dough.color;
		Color c = GameMenager.instance.pizza.dough.color;
		doughStretching.transform.GetChild (0).gameObject.GetComponent<StretchDought> ().Dough.GetComponent<Image> ().color = new Color (c.r, c.g, c.b, 0);
		// Stops any running countdown and sets counter to 5, so the hint appears after two more
		// seconds (5, 6, 7) instead of seven.
		TutorialStretch.GetComponent<DoughStretchTutorial> ().StopAllCoroutines ();
		TutorialStretch.GetComponent<DoughStretchTutorial> ().counter = 5;
		TutorialStretch.GetComponent<DoughStretchTutorial> ().StartCoroutine ("waitFor7sec");
	}

	/// <summary>
	/// Aims the tutorial at the next table slot; it does nothing once indexOfIngridient has passed
	/// every slot.
	/// </summary>
	public void moveTutorialToNextIngridient () {
		if (indexOfIngridient < ingridientsOnTable.Count) {
			Tutorial.GetComponent<IngridientTutorial> ().setNewIngridientForTutorial (ingridientsOnTable[indexOfIngridient].transform.position, fillPoint, false);
		}
	}

	public void GoBackToDoughMaking () {

		UIData._Instance.ShowAd("show");
		activePanelIndex = 0;
		doughMaking.active = true;
		doughStretching.active = false;
		activePanelIndex = 0;
		forwardBtn.active = false;
		slider.value = 0;
		slider.gameObject.active = false;
		Scroll.active = true;
	}
	public void GoNextScene () {
	}
	/// <summary>
	/// Fills one table slot and one label per ingredient in order, so both lists need at least as
	/// many entries as the dough has ingredients. Only slot 0 is made draggable here. It also
	/// resets indexOfIngridient, swaps panels and aims the tutorial at slot 0.
	/// </summary>
	public void chooseDough (Dough d) {
		Debug.Log ("CHOOSEDOUGH");
		indexOfIngridient = 0;
		choosenDough = d;
		int i = 0;
		foreach (Ingridient ingridient in d.ingridients) {
			ingridientsOnTable[i].active = true;
			ingridientsOnTable[i].GetComponent<IngridientDragController> ().index = i;
			if (i == 0) {
				ingridientsOnTable[i].GetComponent<IngridientDragController> ().enabledForDrag = true;
			}

			ingridientsOnTable[i].GetComponent<Image> ().sprite = ingridient.tableSprite;

			labelsNamesOnTable[i].transform.GetChild (0).gameObject.GetComponent<Text> ().text = ingridient.name;
			labelsNamesOnTable[i].active = true;
			i++;
		}
		doughMaking.active = true;
		doughType.active = false;
		Tutorial.GetComponent<IngridientTutorial> ().setNewIngridientForTutorial (ingridientsOnTable[0].transform.position, fillPoint, true);
		DoughShapeInBowl.GetComponent<Image> ().sprite = d.DoughPicture;
		// The bowl shape starts at alpha 0 in the dough colour, so it is invisible until its alpha
		// is raised.
		DoughShapeInBowl.GetComponent<Image> ().color = new Color (d.color.r, d.color.g, d.color.b, 0);

	}

	/// <summary>
	/// Acts only when every ingredient is in: stops the ingredient tutorial, shows the slider,
	/// readies the ladle, preloads the stretching sprites and starts the ladle tutorial at once.
	/// </summary>
	public void CheckIfAllIngridientsAreInBowl () {
		if (indexOfIngridient == choosenDough.ingridients.Count) {
			Tutorial.GetComponent<IngridientTutorial> ().stopTutorial = true;
			Debug.Log ("Napravljeno testo");

			slider.gameObject.active = true;
			ladle.GetComponent<Ladle> ().fillreadyforMixing = true;
			ladle.GetComponent<Ladle> ().learping = false;
			if (tutorialsEnabled) {
				// The ladle tutorial panel shows only when tutorials are on for this visit.
				LadleTutorialPanel.active = true;
			}
			doughStretching.transform.GetChild (0).gameObject.GetComponent<StretchDought> ().Dough.GetComponent<Image> ().sprite = choosenDough.StetchDough;
			doughStretching.transform.GetChild (0).gameObject.GetComponent<StretchDought> ().DoughBeforeStretch.GetComponent<Image> ().sprite = choosenDough.DoughPicture;
			doughStretching.transform.GetChild (0).gameObject.GetComponent<StretchDought> ().doughImage = choosenDough.StetchDough;
			doughStretching.transform.GetChild (0).gameObject.GetComponent<StretchDought> ().doughImageBeforeStretch = choosenDough.DoughPicture;
			LadleTutorial.GetComponent<LadleTutorial> ().startTutorialImidiatly ();
		}
	}
	public void Back () {
		if (activePanelIndex == 1) {
			GoBackToDoughMaking ();
		}
	}
	public void Foward () {
		UIData._Instance.ShowAd("show");
		if (activePanelIndex == 0) {
			SoundManager.Instance.Play_ButtonClick ();
			GoToStretchScreen ();
		} else if (activePanelIndex == 1) {
			SoundManager.Instance.Play_ButtonClick ();
			GoNextScene ();
		}
	}
	public void DoughStretched () {
		forwardBtnStretch.active = true;
	}
	/// <summary>
	/// Each call adds 0.002, so about 500 calls take the slider from 0 to 1; after that, each call
	/// reveals the forward button, resets the ladle and hides its tutorial.
	/// </summary>
	public void Mix () {
		if (slider.value < 1.00f) {
			slider.value += 0.002f;
		} else {
			forwardBtn.active = true;
			ladle.GetComponent<Ladle> ().setonstart ();
			LadleTutorial.active = false;
		}
	}
	/// <summary>
	/// Spawns one button per dough and copies its fields into the button's DoughChooseBtn; the
	/// ingredient list is assigned by reference, so it is the same list object as the asset's.
	/// </summary>
	public void ChooseDoughsInit () {
		foreach (Dough dough in doughs.testa) {
			GameObject dp = Instantiate (DoughPrefBtn, DoughTypes.transform, false);
			// Child 3 of the button prefab holds the DoughChooseBtn, child 1 the dough picture and
			// child 2 the text image.
			DoughChooseBtn s = dp.transform.GetChild (3).gameObject.GetComponent<DoughChooseBtn> ();
			s.dough.name = dough.name;
			s.dough.DoughPicture = dough.DoughPicture;
			s.dough.DoughText = dough.DoughText;
			s.dough.ingridients = new List<Ingridient> ();
			s.dough.ingridients = dough.ingridients;
			dp.transform.GetChild (1).gameObject.GetComponent<Image> ().sprite = dough.DoughPicture;
			dp.transform.GetChild (2).gameObject.GetComponent<Image> ().sprite = dough.DoughText;
			s.dough.StetchDough = dough.StetchDough;
			s.dough.color = dough.color;
			dp.transform.GetChild (1).gameObject.GetComponent<Image> ().color = dough.color;
		}
	}
	/// <summary>
	/// Reloads the scene named MakeDough.
	/// </summary>
	public void GoToFirstPanel () {
		UIData._Instance.ShowAd("show");
		SoundManager.Instance.Play_ButtonClick ();
		SceneManager.LoadScene ("MakeDough");
	}
}
