/*
 * Serializable data for one dough type: its ingredients, the sprites for each stage and its tint
 * colour.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
[Serializable]
public class Dough {
	public string name;
	public List<Ingridient> ingridients;
	public Sprite DoughPicture;
	public Sprite StetchDough;
	public Sprite DoughText;
	public Color color;
}
