/*
 * Asset holding the list of sauces, created from the Create menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "sauces", menuName = "Sauces", order = 1)]
public class Sauces : ScriptableObject
{
	[SerializeField]
	public List<Sauce> sauces;
}
