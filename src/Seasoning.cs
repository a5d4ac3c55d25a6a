/*
 * Asset-menu data listing seasonings, each with table and on-pizza sprites, a prefab, a video lock
 * flag and a position on the pizza.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(fileName = "seasonings", menuName = "Seasonings", order = 5)]
public class Seasonings : ScriptableObject
{
    [SerializeField]
    public List<Seasoning> seasonings;
}
[System.Serializable]
public class Seasoning
{
    public string name;
    public Sprite tableSprite;
    public Sprite OnPizzaSprite;
    public GameObject prefab;
    public bool video_locked;
    public Vector3 posOnPizza;

}
