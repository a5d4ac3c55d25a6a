/*
 * Asset-menu data grouping toppings into named categories. Each topping has menu and on-pizza
 * sprites, a prefab, a video flag, its category name and a position on the pizza.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(fileName = "toppings", menuName = "Toppings", order = 1)]
public class Toppings : ScriptableObject
{
    [SerializeField]
    public List<Topping_Category> toppingsCatgegories;

}
[System.Serializable]
public class Topping_Category
{ 
    public string name;
    public List<Topping> toppings;
}
[System.Serializable]
public class Topping
{
    public string name;
    public Sprite MenuSprite;
    public Sprite OnPizzaSprite;
    public bool video_unlocked;
    public GameObject prefab;
    public string categoryName;
    public Vector3 posOnPizza;
}
