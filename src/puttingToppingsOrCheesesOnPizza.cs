/*
 * Marks when the pointer is over the pizza so that the active scene's controller accepts drops. In
 * "CheesesAndToppings", entering sets the toppings flag or the cheese flag, depending on which
 * panel is active. In "BakeAndSeasonings", it sets the seasoning flag if that panel is active, and
 * leaving clears these flags. Controllers are looked up on the main camera in Start and again on
 * enter if still null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class puttingToppingsOrCheesesOnPizza : MonoBehaviour
{
	public CheeseToppingSceneController ctsc;
	Vector3 startPos;
	public Baking_Seasoning_SceneController bscs;

	// Start is called before the first frame update
	void Start()
    {
        if(SceneManager.GetActiveScene().name == "CheesesAndToppings")
		{
			ctsc = Camera.main.GetComponent<CheeseToppingSceneController>();
		}
        else if(SceneManager.GetActiveScene().name == "BakeAndSeasonings")
		{
			bscs = Camera.main.GetComponent<Baking_Seasoning_SceneController>();
        }
		
		startPos = transform.position;
	}

    // Update is called once per frame
    void Update()
    {
		
	}

	/// <summary>
	/// Exit clears both the cheese and toppings flags whichever panel is open.
	/// </summary>
	private void OnMouseExit()
	{
        if(SceneManager.GetActiveScene().name == "CheesesAndToppings")
		{
			ctsc.toppingsCanBePuttedOnPizza = false;
			ctsc.cheeseCanBePuttedOnPizza = false;
		}
        else if(SceneManager.GetActiveScene().name == "BakeAndSeasonings")
		{
			bscs.SeasoningCanBePuttedOnPizza = false;

		}
		
	}

	private void OnMouseEnter()
	{
        if(SceneManager.GetActiveScene().name == "CheesesAndToppings")
		{
			if (ctsc == null)
			{
				ctsc = Camera.main.GetComponent<CheeseToppingSceneController>();
			}
			// If both panels are active, the toppings panel takes precedence.
			if (ctsc.toppingsPanel.active)
			{
				ctsc.toppingsCanBePuttedOnPizza = true;
			}
			else if (ctsc.cheesesPanel.active)
			{
				ctsc.cheeseCanBePuttedOnPizza = true;
			}
		}
        else if(SceneManager.GetActiveScene().name == "BakeAndSeasonings")
		{
			if(bscs == null){
				bscs = Camera.main.GetComponent<Baking_Seasoning_SceneController>();
			}
			if(bscs.panelSeasoning.active){
				bscs.SeasoningCanBePuttedOnPizza = true;
			}
		}
		
	}
}
