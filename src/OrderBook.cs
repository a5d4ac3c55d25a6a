/*
 * Writes a multi-line summary of GameMenager.instance.orderedPizza into the first child's Text:
 * dough, shape, sauce, toppings, cheeses, baked option and seasonings, each under a fixed label on
 * its own line. Show asks UIData for an ad, then toggles the book, moving it to point when it
 * opens. Hide only deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrderBook : MonoBehaviour
{

    public UnityEngine.UI.Text bookText;
    public UnityEngine.Transform point;


    // Start is called before the first frame update
    void Start()
    {
        Pizza pizza = GameMenager.instance.orderedPizza;
        // Whatever bookText held from the Inspector is replaced by the first child's Text.
        bookText = transform.GetChild(0).gameObject.GetComponent<Text>();
        string text = "面团: "+ pizza.dough.name + "  ";
        text += " \n";
        text += "形状: " + pizza.shape;
        text += " \n";
        text += "调味汁: ";
        // The sauce line holds one of two fixed words chosen by putSauceOnPizza, not a sauce name.
        if (pizza.putSauceOnPizza)
        {
            text += "调味汁";
        }
        else
        {
            text += "没有酱汁";
        }
        text += " \n";
        text += "佐料: ";
        // Items are counted as they are written, so a repeated item still gets its comma and the
        // last one none.
        int written = 0;
        foreach (Topping t in pizza.toppings)
        {
            text += t.name;
            if(++written != pizza.toppings.Count)
            {
                text += ", ";
            }
        }
        text += " \n";
        text += "奶酪: ";
        written = 0;
        foreach (Cheese c in pizza.cheeses)
        {
            text += c.name;
			if (++written != pizza.cheeses.Count)
			{
				text += ", ";
			}
		}
		text += " \n";
		// The baked option is written by its enum member name through ToString.
		text += "烘烤: " + pizza.bakedOption.ToString();
		text += " \n";
		text += "调料品: ";
		written = 0;
		foreach (Seasoning s in pizza.seasoning)
		{
			text += s.name;
			if (++written != pizza.seasoning.Count)
			{
				text += ", ";
			}
		}
		text += " \n";
		bookText.text = text;
    }


    public void Show(){
        UIData._Instance.ShowAd("show");
        // The position is reset only when opening, so each time the book opens it appears at
        // point.
        if(gameObject.active == false){
            transform.position = point.transform.position;
        gameObject.active = true;
        }else{
            gameObject.active = false;
        }
        
    }
    public void Hide()
    {
        gameObject.active = false;
    }

    public void requestAnAdIfRecipeOpened(){
        // Only logs when the book is closed and does nothing otherwise.
        if(!gameObject.active){
            Debug.Log("Not Opened for request");
        }
    }

    public void hideNative(){
    }
}
