/*
 * Keeps one copy of game state alive across scene loads: the pizza being built, the ordered pizza
 * it is judged against, paint textures, unlock state and tutorial switches. Awake keeps the first
 * instance, stops it from being destroyed on scene change and restores unlock flags from
 * PlayerPrefs, and any later copy destroys itself. CheckIfPizzaIsSameAsOrdered reads pizza and
 * orderedPizza as they stand when it is called. unlock appends the chosen item's name to a
 * '#'-joined PlayerPrefs string, and InitPlayerPrefsAndUnlockItems reads that string back at
 * startup with a substring search.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMenager : MonoBehaviour {

  /// <summary>
  /// Set by the first Awake; other scripts reach shared state through it, as HomeBtn does.
  /// </summary>
  public static GameMenager instance;

  public int lastOneIndexOfChars = -1;

  public Pizza pizza = new Pizza (); // in this pizza we will put the result
  public Pizza orderedPizza = new Pizza (); // we need this when the pizza is cooked

  public Texture2D textura;
  public Sprite sprite; //sprite we are getting from the canvas

  public OrdersCombinations orders;

  public Sprite ShapeMask;
  public Sprite mask;

  public bool MainSceneAlreadyLoadedOnce;

  public int charPrefabIndex;

  public int indexOfScene;

  public bool PaintSceneBack;
  public Texture2D texturaIfBack;

  public UnlockType type = UnlockType.topping;

  public Toppings toppings;
  public Cheeses cheeses;
  public Seasonings seasonings;

  public Cheese currentCheeseToUnlock;
  public Topping currentToppingToUnlock;
  public Seasoning currentSeasoningToUnlock;

  public GameObject toUnlockIfCheeseOrSeasoning;

  public int counterForInterstitial;

  // Tutorial
  public bool TutorialEnabledOnDoughScene = true;
  public bool TutorialEnabledOnMakeSauceScene = true;
  public bool TutorialEnabledOnPaintScene = true;
  public bool TutorialEnabledOnCheeseAndToppingsScene = true;
  public bool TutorialEnabledOnBakingScene = true;

  // Use this for initialization
  void Awake () {

    // Only the first instance survives, so the values set on it persist, and every later instance
    // is destroyed.
    if (instance == null) {
      instance = this;
      DontDestroyOnLoad (gameObject);
      // toppings, cheeses and seasonings must be assigned before Awake runs, or this call throws.
      InitPlayerPrefsAndUnlockItems ();
    } else if (instance != this)
      Destroy (gameObject);
  }

  /// <summary>
  /// Counts exact name matches and returns true as soon as the 20th is seen, e.g. 19 matching
  /// cheeses give false and a 20th gives true; other names are ignored.
  /// </summary>
  public bool checkIfMaxNumberOfCheese (string name1) {
    int count = 0;
    foreach (var item in pizza.cheeses) {
      if (item.name == name1) {
        count++;
      }

      if (count >= 20) {
        return true;
      }
    }

    return false;
  }

  /// <summary>
  /// Same 20-match rule as the cheese check, applied to pizza.toppings.
  /// </summary>
  public bool checkIfMaxNumberOfTopping (string name1) {
    int count = 0;
    foreach (var item in pizza.toppings) {
      if (item.name == name1) {
        count++;
      }

      if (count >= 20) {
        return true;
      }
    }

    return false;
  }

  /// <summary>
  /// Same 20-match rule, applied to pizza.seasoning.
  /// </summary>
  public bool checkIfMaxNumberOfSeasoning (string name1) {
    int count = 0;
    foreach (var item in pizza.seasoning) {
      if (item.name == name1) {
        count++;
      }

      if (count >= 20) {
        return true;
      }
    }

    return false;
  }

  /// <summary>
  /// Checks bake option, dough, shape, toppings, cheeses, seasonings and sauce in that order and
  /// returns false at the first mismatch. Ingredient lists are compared by name only: each ordered
  /// name must appear somewhere in pizza, so ordered {A} against built {A, B} passes, while an
  /// empty order fails only if pizza's list is non-empty.
  /// </summary>
  public bool CheckIfPizzaIsSameAsOrdered () {
    bool goodPizza = true;

    // The options are compared as their ToString text.
    if (orderedPizza.bakedOption.ToString () != pizza.bakedOption.ToString ()) {
      return false;
    }

    // Both dough fields must be non-null here.
    if (orderedPizza.dough.name != pizza.dough.name) {
      Debug.Log ("Ne valja testo");
      return false;
    } else {
      Debug.Log ("Valja testo");
    }

    if (orderedPizza.shape != pizza.shape) {
      Debug.Log ("Ne valja okvir tj oblik");
      return false;
    } else {
      Debug.Log ("Dobar okvir");
    }

    if (orderedPizza.toppings.Count > 0) {
      // The inner loop keeps scanning after a match; exist only records that at least one pizza
      // item has the same name.
      foreach (var item in orderedPizza.toppings) { // check the taken values vs pizza values, by comparing the names
        bool exist = false;
        foreach (var item1 in pizza.toppings) {
          if (item.name == item1.name) {
            exist = true;
            Debug.Log ("valja toping");
          }
        }

        if (!exist) {
          Debug.Log ("Ne valja topping 1");
          return false;
        }
      }
    } else if (orderedPizza.toppings.Count == 0 && pizza.toppings.Count > 0) {
      Debug.Log ("Ne valja topping 2");
      return false;
    }

    if (orderedPizza.cheeses.Count > 0) {
      foreach (var item in orderedPizza.cheeses) { // check the taken values vs pizza values, by comparing the names
        bool exist = false;
        foreach (var item1 in pizza.cheeses) {
          if (item.name == item1.name) {
            exist = true;
            Debug.Log ("valja sir");
          }
        }

        if (!exist) {
          Debug.Log ("Ne valja cheeses 1");
          return false;
        }
      }
    } else if (orderedPizza.cheeses.Count == 0 && pizza.cheeses.Count > 0) {
      Debug.Log ("Ne valja cheeses 2");
      return false;
    }

    if (orderedPizza.seasoning.Count > 0) {
      foreach (var item in orderedPizza.seasoning) { // check the taken values vs pizza values, by comparing the names
        bool exist = false;
        foreach (var item1 in pizza.seasoning) {
          if (item.name == item1.name) {
            exist = true;
            Debug.Log ("valja seasoning");
          }
        }

        if (!exist) {
          Debug.Log ("Ne valja seasoning 1");
          return false;
        }
      }
    } else if (orderedPizza.seasoning.Count == 0 && pizza.seasoning.Count > 0) {
      Debug.Log ("Ne valja seasoning 2");
      return false;
    }

    if (pizza.putSauceOnPizza != orderedPizza.putSauceOnPizza) {
      Debug.Log ("Ne valja sauce");
      return false;
    } else {
      Debug.Log ("valja sauce");
    }

    // goodPizza is never changed, so reaching this line means every check passed.
    return goodPizza;
  }

  public void check () {
    Debug.Log (CheckIfPizzaIsSameAsOrdered ());
  }

  /// <summary>
  /// The sprite spans all of textura with a centered pivot at 100 pixels per unit; textura must be
  /// set first.
  /// </summary>
  public void CreateSpriteFromPaintTexture (float w, float h) {
    sprite = Sprite.Create (textura, new Rect (0.0f, 0.0f, textura.width, textura.height), new Vector2 (0.5f, 0.5f), 100.0f);
  }

  public void InitPlayerPrefsAndUnlockItems () {
    counterForInterstitial = 0;

    // Matching is a substring test on the whole saved string, so the saved text "#Ham#Olive" marks
    // both Ham and Olive.
    foreach (var item in toppings.toppingsCatgegories) {
      foreach (var item1 in item.toppings) {
        // For toppings and cheeses, video_unlocked set to false marks the item as unlocked.
        if (PlayerPrefs.GetString ("toppingsUnlocked").Contains (item1.name)) {
          item1.video_unlocked = false;
        }
      }
    }

    Debug.Log ("AAAA: " + PlayerPrefs.GetString ("toppingsUnlocked"));

    foreach (var item in cheeses.cheeses) {
      if (PlayerPrefs.GetString ("cheesesUnlocked").Contains (item.name)) {
        item.video_unlocked = false;
      }
    }

    foreach (var item in seasonings.seasonings) {
      if (PlayerPrefs.GetString ("seasoningsUnlocked").Contains (item.name)) {
        // Seasonings use a field named video_locked for the same purpose.
        item.video_locked = false;
      }
    }
  }

  /// <summary>
  /// Does nothing outside the two named scenes. In CheesesAndToppings, any type other than topping
  /// is handled as a cheese. The current item to unlock and toUnlockIfCheeseOrSeasoning must be
  /// set, and the latter needs at least one child.
  /// </summary>
  public void unlock () {
    if (SceneManager.GetActiveScene ().name == "CheesesAndToppings") {
      if (type == UnlockType.topping) {
        currentToppingToUnlock.video_unlocked = false;
        // Each call appends "#" plus the name, so an empty string becomes "#Ham" and repeating the
        // call adds the name again.
        PlayerPrefs.SetString ("toppingsUnlocked", PlayerPrefs.GetString ("toppingsUnlocked") + "#" + currentToppingToUnlock.name);
        if (toUnlockIfCheeseOrSeasoning.transform.GetChild (0).transform.gameObject != null) {
          // Hides the first child of toUnlockIfCheeseOrSeasoning.
          toUnlockIfCheeseOrSeasoning.transform.GetChild (0).gameObject.SetActive (false);
        }
      } else {
        currentCheeseToUnlock.video_unlocked = false;
        PlayerPrefs.SetString ("cheesesUnlocked", PlayerPrefs.GetString ("cheesesUnlocked") + "#" + currentCheeseToUnlock.name);
        if (toUnlockIfCheeseOrSeasoning.transform.GetChild (0).transform.gameObject != null) {
          toUnlockIfCheeseOrSeasoning.transform.GetChild (0).gameObject.SetActive (false);
        }
      }
    } else if (SceneManager.GetActiveScene ().name == "BakeAndSeasonings") {
      // Unlocks the seasoning by setting video_locked to false, matching the startup restore.
      currentSeasoningToUnlock.video_locked = false;
      PlayerPrefs.SetString ("seasoningsUnlocked", PlayerPrefs.GetString ("seasoningsUnlocked") + "#" + currentSeasoningToUnlock.name);
      if (toUnlockIfCheeseOrSeasoning.transform.GetChild (0).transform.gameObject != null) {
        toUnlockIfCheeseOrSeasoning.transform.GetChild (0).gameObject.SetActive (false);
      }
    }
  }
}
