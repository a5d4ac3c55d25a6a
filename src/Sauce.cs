/*
 * Serializable recipe made only of a list of ingredients.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Sauce
{
	public List<Ingridient> ingridients;
}
