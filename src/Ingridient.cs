/// <summary>
/// Serializable data for one ingredient: its name, index and position, sprites for each state, its
/// type, cutting settings and prefabs used for cutting, including horizontal cuts.
/// </summary>
[System.Serializable]
public class Ingridient {
  public string name;

  public int index;
  public UnityEngine.Vector2 position;

  public UnityEngine.Sprite tableSprite;
  public UnityEngine.Sprite pizza_dough_sprite;
  public UnityEngine.Sprite cuttedSprite;

  public UnityEngine.Sprite WhenInBowl;

  public IngridientType ing_Type;

  public int intCuttingPoints; //for cutting

  public int intCuttingTimes;

  public bool cutHorizontal;

  public UnityEngine.GameObject prefabIfForCut;

  public UnityEngine.GameObject prefabIfForCutHorizontal;
}
