/*
 * Asset holding the Cheese entries the cheese menu is filled from.
 */
using UnityEngine;
using System.Collections.Generic;
[CreateAssetMenu(fileName ="cheeses",menuName ="Cheeses",order =1)]
public class Cheeses : ScriptableObject
{
    [SerializeField]
    public List <Cheese> cheeses;
}
