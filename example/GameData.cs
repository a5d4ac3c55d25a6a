/*
 * Builds, in code, the asset objects and prefabs that the scene builders hand to the game's
 * scripts. Create must run first, and its steps go in a fixed order: it makes the shared prefabs,
 * then fills ScriptableObject containers made through Asset with doughs, a sauce, cheeses,
 * toppings, seasonings and customers. The orders come last, because they are put together from
 * indices into lists that must already be filled. Every sprite is a new texture from Blank, and
 * Scenes.Register receives the returned GameData and passes its fields on to the scene builders.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PizzaExample
{
    /// <summary>
    /// The game's assets, as Unity would load them: doughs, sauces, cheeses, toppings, seasonings,
    /// orders and customers, with their prefabs. Art is blank placeholder sprites.
    /// </summary>
    public class GameData
    {
        public Doughs doughs;
        public Sauces sauces;
        public Cheeses cheeses;
        public Toppings toppings;
        public Seasonings seasonings;
        public OrdersCombinations orders;
        public Characters characters;
        /// <summary>
        /// piecePrefab is shared by every topping, cheese and seasoning entry and by two scene
        /// controllers; tomatoForCut is the prefab of the sauce's tomato ingredient.
        /// </summary>
        public GameObject piecePrefab, doughButtonPrefab, toppingButtonPrefab, tomatoForCut;

        /// <summary>
        /// Pivot at the centre and 100 pixels per unit; 32 by 32 unless sizes are given, as for
        /// on-pizza cheese (40), toppings (24) and seasonings (16), and the 64 by 64 shape sprites.
        /// </summary>
        public static Sprite Blank(int width = 32, int height = 32) =>
            Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f), 100);

        /// <summary>
        /// ScriptableObject instances are made with CreateInstance rather than a constructor; only
        /// the name is set here, and Create adds to the asset's lists straight afterwards.
        /// </summary>
        static T Asset<T>(string name) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        /// <summary>
        /// Both cutting prefab fields get the same prefab; the sauce tomato passes 2 cuts,
        /// tomatoForCut and forCutting, while dough ingredients keep every default.
        /// </summary>
        static Ingridient Ingredient(string name, int cuts = 0, GameObject prefab = null, IngridientType type = IngridientType.normal) =>
            new Ingridient { name = name, tableSprite = Blank(), cuttedSprite = Blank(), WhenInBowl = Blank(), ing_Type = type, intCuttingTimes = cuts, prefabIfForCut = prefab, prefabIfForCutHorizontal = prefab };

        /// <summary>
        /// Ingredients are added in the order given, and Player.MakeDough drags table slot i for
        /// ingredient i, so this order also decides which slot each ingredient takes.
        /// </summary>
        static Dough Dough(string name, Color color, params string[] ingredients)
        {
            var dough = new Dough { name = name, color = color, DoughPicture = Blank(), StetchDough = Blank(), DoughText = Blank(), ingridients = new List<Ingridient>() };
            foreach (var i in ingredients) dough.ingridients.Add(Ingredient(i));
            return dough;
        }

        /// <summary>
        /// The locked argument is stored in video_unlocked as given; category must equal the name
        /// of the Topping_Category that holds the topping, since Player.PutToppingsAndCheeses
        /// matches category buttons by that string.
        /// </summary>
        static Topping Topping(string name, string category, GameObject prefab, bool locked = false) =>
            new Topping { name = name, categoryName = category, MenuSprite = Blank(), OnPizzaSprite = Blank(24, 24), prefab = prefab, video_unlocked = locked };

        static Topping_Category Category(string name, params Topping[] toppings) =>
            new Topping_Category { name = name, toppings = new List<Topping>(toppings) };

        /// <summary>
        /// The arrays are copied into new lists, and the order of toppings, cheeses and seasonings
        /// is the order in which the player later adds them.
        /// </summary>
        static Pizza Order(Dough dough, Shapes shape, bool sauce, Topping[] toppings, Cheese[] cheeses, BakedOption baked, Seasoning[] seasonings) =>
            new Pizza { dough = dough, shape = shape, putSauceOnPizza = sauce, toppings = new List<Topping>(toppings), cheeses = new List<Cheese>(cheeses), bakedOption = baked, seasoning = new List<Seasoning>(seasonings) };

        /// <summary>A fresh set, as a new start of the game loads it.</summary>
        public static GameData Create()
        {
            var data = new GameData();
            // The Image is added once here, so every entry that uses piecePrefab as its prefab,
            // and both scene controllers given it, share that Image-bearing object.
            data.piecePrefab = Engine.Prefab("piece");
            data.piecePrefab.AddComponent<Image>();
            data.doughButtonPrefab = DoughButtonPrefab();
            data.toppingButtonPrefab = ToppingButtonPrefab();
            // Made before the sauces because the tomato ingredient refers to it.
            data.tomatoForCut = PieceForCutting("Tomato");

            data.doughs = Asset<Doughs>("doughs");
            // testa holds the doughs; index 0 (Classic) and index 1 (Wholegrain) are the indices
            // the orders below use.
            data.doughs.testa.Add(Dough("Classic", new Color(0.96f, 0.87f, 0.7f), "Flour", "Water", "Yeast"));
            data.doughs.testa.Add(Dough("Wholegrain", new Color(0.76f, 0.6f, 0.42f), "Wholegrain flour", "Water", "Olive oil", "Salt"));

            data.sauces = Asset<Sauces>("sauces");
            // One sauce whose three ingredients follow the slot names in Scenes.MakeSauce (tomato,
            // salt, oil): the tomato is cut twice, the salt is ground, and the oil needs neither.
            data.sauces.sauces.Add(new Sauce { ingridients = new List<Ingridient> {
                Ingredient("Tomato", 2, data.tomatoForCut, IngridientType.forCutting),
                Ingredient("Salt", 0, null, IngridientType.saltOrPepper),
                Ingredient("Olive oil") } });

            data.cheeses = Asset<Cheeses>("cheeses");
            // Parmesan is the only cheese whose video_unlocked is true; only the second order asks
            // for it.
            foreach (var name in new[] { "Mozzarella", "Cheddar", "Parmesan" })
                data.cheeses.cheeses.Add(new Cheese { name = name, MenuSprite = Blank(), OnPizzaSprite = Blank(40, 40), prefab = data.piecePrefab, video_unlocked = name == "Parmesan" });

            data.toppings = Asset<Toppings>("toppings");
            var p = data.piecePrefab;
            data.toppings.toppingsCatgegories.Add(Category("meat_and_eggs", Topping("Ham", "meat_and_eggs", p), Topping("Salami", "meat_and_eggs", p), Topping("egg", "meat_and_eggs", p)));
            data.toppings.toppingsCatgegories.Add(Category("vegetables", Topping("Mushroom", "vegetables", p), Topping("Olive", "vegetables", p), Topping("Basil leaf", "vegetables", p)));
            // Tuna is the only topping built with locked set, and it is t[2].toppings[1] in the
            // second order.
            data.toppings.toppingsCatgegories.Add(Category("seafood", Topping("Shrimp", "seafood", p), Topping("Tuna", "seafood", p, true)));

            data.seasonings = Asset<Seasonings>("seasonings");
            // Chili is the only seasoning with video_locked set; it is s[2], used by the second
            // order.
            foreach (var name in new[] { "Oregano", "Pepper", "Chili" })
                data.seasonings.seasonings.Add(new Seasoning { name = name, tableSprite = Blank(), OnPizzaSprite = Blank(16, 16), prefab = p, video_locked = name == "Chili" });

            var t = data.toppings.toppingsCatgegories;
            var c = data.cheeses.cheeses;
            var s = data.seasonings.seasonings;
            var d = data.doughs.testa;
            data.orders = Asset<OrdersCombinations>("orders");
            // Order 0: Classic dough, circle, sauce, Ham and Mushroom, Mozzarella, BakedOption.小火,
            // Oregano.
            data.orders.orders.Add(Order(d[0], Shapes.Circle, true, new[] { t[0].toppings[0], t[1].toppings[0] }, new[] { c[0] }, BakedOption.小火, new[] { s[0] }));
            // Order 1: Wholegrain, square, sauce, Tuna then egg, Parmesan then Cheddar,
            // BakedOption.猛火, Chili, so it includes every entry that has a lock flag set.
            data.orders.orders.Add(Order(d[1], Shapes.Square, true, new[] { t[2].toppings[1], t[0].toppings[2] }, new[] { c[2], c[1] }, BakedOption.猛火, new[] { s[2] }));
            // Order 2: Classic, heart, no sauce and no toppings, Cheddar, BakedOption.小火, then
            // Pepper and Oregano.
            data.orders.orders.Add(Order(d[0], Shapes.Heart, false, new Topping[0], new[] { c[1] }, BakedOption.小火, new[] { s[1], s[0] }));

            data.characters = Asset<Characters>("characters");
            foreach (var name in new[] { "Anna", "Boris", "Chen" }) data.characters.chars.Add(Customer(name));
            return data;
        }

        // Children: 1 the dough's picture, 2 its name, 3 the choose button.
        static GameObject DoughButtonPrefab()
        {
            var prefab = Engine.Prefab("DoughBtn");
            Scenes.Obj("bg", prefab);
            Scenes.Obj("picture", prefab).AddComponent<Image>();
            Scenes.Obj("text", prefab).AddComponent<Image>();
            // bg was created first as child 0, so choose is child 3, the index Player.MakeDough
            // reads.
            var choose = Scenes.Obj("choose", prefab);
            choose.AddComponent<Button>();
            choose.AddComponent<DoughChooseBtn>();
            return prefab;
        }

        // Children: 0 the lock badge, 1 the label holding its text.
        static GameObject ToppingButtonPrefab()
        {
            var prefab = Engine.Prefab("ToppingBtn");
            // The Button and ToppingChooseFromMenuBtn sit on the root, which Player finds among
            // the active scroll's children.
            prefab.AddComponent<Image>();
            prefab.AddComponent<Button>();
            prefab.AddComponent<ToppingChooseFromMenuBtn>();
            Scenes.Obj("lock", prefab).active = false;
            Scenes.Obj("text", Scenes.Obj("label", prefab)).AddComponent<Text>();
            return prefab;
        }

        // A piece to cut along its lines (two, into three parts, unless asked), each from p1 down to p2 (the end point).
        public static GameObject PieceForCutting(string name, int lines = 2)
        {
            var prefab = Engine.Prefab(name + "ForCut");
            prefab.tag = "forCut";
            prefab.AddComponent<Image>();
            var cut = prefab.AddComponent<ObjForCutting>();
            cut.name = name;
            // Line n runs at x = -20 + 40n from y = 40 down to y = -40; with two lines they stand
            // at x = -20 and x = 20.
            for (int line = 0; line < lines; line++)
            {
                var p1 = Scenes.Obj("p1_" + line, prefab);
                p1.transform.localPosition = new Vector3(-20 + 40 * line, 40, 0);
                var p2 = Scenes.Obj("p2_" + line, prefab);
                p2.transform.localPosition = new Vector3(-20 + 40 * line, -40, 0);
                // Only the end point gets the endPoint tag and a Collider2D, and Player.Cut sends
                // the knife that collider with OnTriggerEnter2D.
                p2.tag = "endPoint";
                p2.AddComponent<Collider2D>();
                cut.points.Add(new Point { p1 = p1, p2 = p2 });
            }
            // Three parts are made whatever the number of lines.
            cut.part1 = Scenes.Obj("part1", prefab).AddComponent<Animator>();
            cut.part2 = Scenes.Obj("part2", prefab).AddComponent<Animator>();
            cut.part3 = Scenes.Obj("part3", prefab).AddComponent<Animator>();
            return prefab;
        }

        // A customer: child 0 marks where the character walks in to, child 1 holds its reaction text.
        static GameObject Customer(string name)
        {
            var prefab = Engine.Prefab(name);
            prefab.AddComponent<Image>();
            prefab.AddComponent<Animator>();
            var move = prefab.AddComponent<OnMainSceneScriptForMoveObjects>();
            move.character_or_order = true;
            // walkIn is 300 units right of the customer's root.
            Scenes.Obj("walkIn", prefab).transform.localPosition = new Vector3(300, 0, 0);
            var moveController = prefab.AddComponent<CharMoveController>();
            // Created after walkIn, so it is child 1 of the customer.
            moveController.text = Scenes.Obj("text", prefab);
            moveController.text.AddComponent<Text>();
            moveController.moveTimeDevideWith = 4;
            var reactions = prefab.AddComponent<CharController>();
            // Each outcome gets two sprites and two lines, and every line starts with the
            // customer's name, for example "Anna: Delicious, thank you!".
            reactions.reactionsHappy.AddRange(new[] { Blank(), Blank() });
            reactions.reactionsHappytxt.AddRange(new[] { name + ": Delicious, thank you!", name + ": Just what I ordered!" });
            reactions.reactionsUnhappy.AddRange(new[] { Blank(), Blank() });
            reactions.reactionsUnhappytxt.AddRange(new[] { name + ": That is not what I ordered.", name + ": I wanted another pizza." });
            return prefab;
        }
    }
}
