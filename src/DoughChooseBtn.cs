/*
 * Passes the button's dough to the main camera's DoughSceneController for table setup and stores
 * it on GameMenager's current pizza.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoughChooseBtn : MonoBehaviour {
	public Dough dough;
	public void ChooseDoughType () {
		Camera.main.GetComponent <DoughSceneController> ().choosenDough = dough;
		Camera.main.GetComponent <DoughSceneController> ().chooseDough (dough);
		GameMenager.instance.pizza.dough = dough;

	}
	public void playSound () {
		SoundManager.Instance.Play_ButtonClick ();
	}
}
