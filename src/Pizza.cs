/*
 * Serializable pizza description holding the cheeses, toppings, seasonings, dough, shape sprites
 * and enum, sauce flag and baking option, which OrderBook turns into text.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Pizza 
{
	[SerializeField]
	public List<Cheese> cheeses;
	[SerializeField]
	public List<Topping> toppings;
	[SerializeField]
	public List<Seasoning> seasoning;
	public Dough dough;
	public Sprite pizzaShape;
	public Sprite sauceOnPizza;
	public Shapes shape;
	public bool putSauceOnPizza;
	public BakedOption bakedOption;
}
