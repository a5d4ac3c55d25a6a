/*
 * Checks, one rule at a time, what the jobs rely on, mostly by setting fields on
 * GameMenager.instance and calling a single method. The rules covered are matching a pizza to its
 * order, the limit of twenty per name and the wrap of the customer index. They also cover unlocks
 * read from PlayerPrefs, where the transition scene leads, the oven's temperature and timer steps,
 * the once-a-day check, Probability's ends, and which ingredient a drag or tap may use.
 */
using System.Collections.Generic;
using System.Linq;
using PizzaExample;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : TestGame
{
    /// <summary>
    /// Each name becomes a fresh object with only its name set, so a match between two such pizzas
    /// must go by name rather than by object.
    /// </summary>
    static Pizza Pizza(string dough, Shapes shape, bool sauce, BakedOption baked, string[] toppings, string[] cheeses, string[] seasonings) => new Pizza
    {
        dough = new Dough { name = dough }, shape = shape, putSauceOnPizza = sauce, bakedOption = baked,
        toppings = toppings.Select(n => new Topping { name = n }).ToList(),
        cheeses = cheeses.Select(n => new Cheese { name = n }).ToList(),
        seasoning = seasonings.Select(n => new Seasoning { name = n }).ToList()
    };

    [Fact]
    public void A_pizza_matches_the_order_only_when_every_ordered_part_is_on_it()
    {
        Start();
        var gm = GameMenager.instance;
        gm.orderedPizza = Pizza("Classic", Shapes.Heart, true, BakedOption.小火, new[] { "Ham" }, new[] { "Cheddar" }, new[] { "Chili" });
        // The default made pizza has more than the order: egg, a second Ham and Olive, with
        // Mozzarella beside Cheddar, and it still matches.
        Pizza Made(string dough = "Classic", Shapes shape = Shapes.Heart, bool sauce = true, BakedOption baked = BakedOption.小火,
            string[] toppings = null, string[] cheeses = null, string[] seasonings = null) =>
            Pizza(dough, shape, sauce, baked, toppings ?? new[] { "egg", "Ham", "Ham", "Olive" }, cheeses ?? new[] { "Cheddar", "Mozzarella" }, seasonings ?? new[] { "Chili" });

        gm.pizza = Made(toppings: new[] { "Ham" }, cheeses: new[] { "Cheddar" });
        Assert.True(gm.CheckIfPizzaIsSameAsOrdered());
        gm.pizza = Made();
        Assert.True(gm.CheckIfPizzaIsSameAsOrdered());
        // Each pizza changes one thing from the defaults (dough, shape, sauce, bake, toppings
        // without Ham, cheeses without Cheddar, or no seasoning), and each must fail.
        foreach (var wrong in new[] { Made(dough: "Wholegrain"), Made(shape: Shapes.Circle), Made(sauce: false), Made(baked: BakedOption.猛火),
            Made(toppings: new[] { "egg" }), Made(cheeses: new[] { "Mozzarella" }), Made(seasonings: new string[0]) })
        {
            gm.pizza = wrong;
            Assert.False(gm.CheckIfPizzaIsSameAsOrdered());
        }

        // When the order lists no toppings, cheeses or seasonings, a pizza with none matches, but
        // anything in any list makes it fail.
        gm.orderedPizza = Pizza("Classic", Shapes.Heart, true, BakedOption.小火, new string[0], new string[0], new string[0]);
        gm.pizza = Made(toppings: new string[0], cheeses: new string[0], seasonings: new string[0]);
        Assert.True(gm.CheckIfPizzaIsSameAsOrdered());
        foreach (var extra in new[] { Made(cheeses: new string[0], seasonings: new string[0]), Made(toppings: new string[0], seasonings: new string[0]), Made(toppings: new string[0], cheeses: new string[0]) })
        {
            gm.pizza = extra;
            Assert.False(gm.CheckIfPizzaIsSameAsOrdered());
        }
    }

    [Fact]
    public void Twenty_pieces_of_one_name_are_the_most_for_toppings_cheeses_and_seasonings()
    {
        Start();
        var gm = GameMenager.instance;
        for (int i = 0; i < 19; i++)
        {
            gm.pizza.toppings.Add(new Topping { name = "Ham" });
            gm.pizza.cheeses.Add(new Cheese { name = "Cheddar" });
            gm.pizza.seasoning.Add(new Seasoning { name = "Chili" });
        }
        // One other name brings each list to 20 items while the main name has 19, so false here
        // shows the limit counts one name, not the whole list.
        gm.pizza.toppings.Add(new Topping { name = "Salami" });
        gm.pizza.cheeses.Add(new Cheese { name = "Mozzarella" });
        gm.pizza.seasoning.Add(new Seasoning { name = "Oregano" });
        Assert.False(gm.checkIfMaxNumberOfTopping("Ham"));
        Assert.False(gm.checkIfMaxNumberOfCheese("Cheddar"));
        Assert.False(gm.checkIfMaxNumberOfSeasoning("Chili"));
        gm.pizza.toppings.Add(new Topping { name = "Ham" });
        gm.pizza.cheeses.Add(new Cheese { name = "Cheddar" });
        gm.pizza.seasoning.Add(new Seasoning { name = "Chili" });
        // The 20th piece of a name reaches the limit, while Salami, with one piece, does not.
        Assert.True(gm.checkIfMaxNumberOfTopping("Ham"));
        Assert.True(gm.checkIfMaxNumberOfCheese("Cheddar"));
        Assert.True(gm.checkIfMaxNumberOfSeasoning("Chili"));
        Assert.False(gm.checkIfMaxNumberOfTopping("Salami"));
    }

    [Fact]
    public void The_next_customer_index_wraps_to_the_first()
    {
        var characters = GameData.Create().characters;
        // returnNext maps each index to the next and index 2 back to 0.
        Assert.Equal(new[] { 1, 2, 0 }, new[] { 0, 1, 2 }.Select(characters.returnNext));
    }

    [Fact]
    public void Unlocked_names_are_read_back_by_substring()
    {
        Start();
        var gm = GameMenager.instance;
        var ham = gm.toppings.toppingsCatgegories[0].toppings[0];
        var tuna = gm.toppings.toppingsCatgegories[2].toppings[1];
        ham.video_unlocked = true;
        // "#Hamburger" contains Ham, so the substring read counts Ham as unlocked and clears its
        // flag, though it was set true; Tuna is absent, so its flag ends true.
        PlayerPrefs.SetString("toppingsUnlocked", "#Hamburger");
        PlayerPrefs.SetString("cheesesUnlocked", "#Parmesan");
        PlayerPrefs.SetString("seasoningsUnlocked", "#Chili");
        gm.InitPlayerPrefsAndUnlockItems();
        Assert.False(ham.video_unlocked);
        Assert.True(tuna.video_unlocked);
        Assert.False(gm.cheeses.cheeses[2].video_unlocked);
        Assert.False(gm.seasonings.seasonings[2].video_locked);
    }

    [Fact]
    public void The_transition_scene_goes_to_the_main_scene_after_delivery_or_on_request_else_to_the_next_scene()
    {
        // Each call starts the game, sets the scene index and the main-scene request, loads
        // TransitionScene and returns the first scene that follows it.
        string After(int indexOfScene, bool mainRequested)
        {
            Start();
            GameMenager.instance.indexOfScene = indexOfScene;
            GlobalVariables.mainSceneToBeLoaded = mainRequested;
            UnityEngine.SceneManagement.SceneManager.LoadScene("TransitionScene");
            Game.RunUntilScene("TransitionScene", 1);
            Engine.RunUntil(() => Game.Scene != "TransitionScene", 2);
            return Game.Scene;
        }

        // Index 8 goes to MainScene without a request, index 1 goes on to MakeDough, and a request
        // wins whatever the index.
        Assert.Equal("MainScene", After(8, false));
        Assert.Equal("MakeDough", After(1, false));
        Assert.Equal("MainScene", After(3, true));
        // Leaving by request also clears the request flag and MainSceneAlreadyLoadedOnce.
        Assert.False(GameMenager.instance.MainSceneAlreadyLoadedOnce);
        Assert.False(GlobalVariables.mainSceneToBeLoaded);
    }

    [Fact]
    public void Temperature_steps_by_fifty_to_250_and_back_and_the_timer_labels_wrap_at_twelve()
    {
        PlayTo("BakeAndSeasonings");
        var c = C<Baking_Seasoning_SceneController>();
        var temperatures = new List<int>();
        // Each press adds 50 up to 250, and the next press wraps to 50.
        for (int i = 0; i < 5; i++) { c.ChangeTemperature(); temperatures.Add(c.temperature); }
        Assert.Equal(new[] { 100, 150, 200, 250, 50 }, temperatures);

        var labels = new List<string>();
        // Label i follows i + 1 presses: the fifth still reads not baked, the sixth to eighth
        // light baked and the ninth hard baked, while the twelfth wraps the timer to 0 and reads
        // not baked again.
        for (int i = 0; i < 12; i++) { c.changeTime(); labels.Add(c.clockText.GetComponent<Text>().text); }
        Assert.Equal("not baked", labels[4]);
        Assert.Equal("light baked", labels[5]);
        Assert.Equal("light baked", labels[7]);
        Assert.Equal("hard baked", labels[8]);
        Assert.Equal("not baked", labels[11]);
        Assert.Equal(0, c.timerSet);
    }

    [Fact]
    public void A_new_day_is_new_once_and_probability_keeps_its_bounds()
    {
        Start();
        // The first call of the run reports a new day and the second does not.
        Assert.True(UIData.isNewDay());
        Assert.False(UIData.isNewDay());
        // Over 200 tries each, Probability(0) is never true and Probability(100) always is.
        for (int i = 0; i < 200; i++)
        {
            Assert.False(UIData._Instance.Probability(0));
            Assert.True(UIData._Instance.Probability(100));
        }
    }

    [Fact]
    public void Only_the_current_ingredient_moves_and_one_dropped_off_the_bowl_goes_back()
    {
        var order = PlayTo("MakeDough");
        var dough = C<DoughSceneController>();
        Game.Under("Canvas/doughType/DoughTypes").transform.GetChild(0).GetChild(3).GetComponent<DoughChooseBtn>().ChooseDoughType();
        Engine.Frame();
        var bowl = Game.Under("Canvas/doughMaking/bowl");
        var second = dough.ingridientsOnTable[1];
        var secondStart = second.transform.position;
        // Ingredient 1 is not current yet, so dropping it on the bowl leaves it where it started.
        Player.Drag(second, bowl.transform.position, bowl);
        Assert.Equal(secondStart, second.transform.position);
        // The current ingredient dropped away from the bowl returns to its startPos and the index
        // stays 0; dropped on the bowl, it is used and hidden.
        Player.Drag(dough.ingridientsOnTable[0], new Vector3(500, 500, 0));
        Assert.Equal(0, dough.indexOfIngridient);
        Assert.Equal(dough.ingridientsOnTable[0].GetComponent<IngridientDragController>().startPos, dough.ingridientsOnTable[0].transform.position);
        Player.Drag(dough.ingridientsOnTable[0], bowl.transform.position, bowl);
        Assert.Equal(1, dough.indexOfIngridient);
        Assert.False(dough.ingridientsOnTable[0].active);

        Player.MakeDough(order);
        var sauce = C<SauceSceneCotroller>();
        var tomato = sauce.ingridientsOnTable[0];
        // In the sauce scene none of these three actions is taken up: the index stays 0, the
        // tomato stays on the table, salt and pepper is not put in place, and the cutting panel
        // stays shut.
        Player.Drag(tomato, sauce.bowl.transform.position, sauce.bowl);
        Player.Tap(sauce.ingridientsOnTable[1]);
        Player.Drag(sauce.ingridientsOnTable[2], sauce.bowl.transform.position, sauce.bowl);
        Assert.Equal(0, sauce.indexOfIngridient);
        Assert.True(tomato.active);
        Assert.False(sauce.ingridientsOnTable[1].GetComponent<SaltAndPepperController>().onRightPlaceForUse);
        Assert.False(sauce.cuttingPanel.active);
    }
}
