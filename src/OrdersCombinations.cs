/*
 * Asset listing pizza orders. returnRandomPizza returns one with equal odds, and an empty list
 * makes the index access throw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "orders", menuName = "OrdersCombinations", order = 4)]
public class OrdersCombinations : ScriptableObject
{
	[SerializeField]
	public List<Pizza> orders;

	public Pizza returnRandomPizza()
	{
		System.Random random = new System.Random();
		int rend = random.Next(0, orders.Count);
		return orders[rend];
	}
}
