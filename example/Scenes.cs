/*
 * Builds each scene of the build list in code: Register pairs every name in BuildList with a
 * builder by index and hands the builders to the engine. The builders chain small helpers that
 * each return the object they made, so calls can nest. Child indices follow creation order, and
 * Player depends on them through GetChild. Intro also creates GameMenager, UIData, SoundManager
 * and a transition holder, and only the holder is marked DontDestroyOnLoad. Assets come from the
 * GameData passed to Register, though PaintWithSauce, TransitionScene and Splash take none.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PizzaExample
{
    /// <summary>
    /// The scenes of the build list. Each builder makes only the objects, components, names, tags,
    /// child orders and field values that the scripts look up; the scene controller sits on the
    /// main camera.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Positions here match the builders array in Register; these are the names that
        /// Game.RunUntilScene and SceneManager.LoadScene use.
        /// </summary>
        public static readonly string[] BuildList =
        {
            "Intro", "MainScene", "MakeDough", "MakeSauce", "PaintWithSauce", "CheesesAndToppings",
            "BakeAndSeasonings", "checkOrderAndDeliverPizza", "TransitionScene", "Splash"
        };

        public static void Register(GameData data)
        {
            // Must stay aligned with BuildList by index, and it must hold at least as many
            // entries, since the loop runs to BuildList.Length.
            var builders = new System.Action[]
            {
                () => Intro(data), () => MainScene(data), () => MakeDough(data), () => MakeSauce(data), PaintWithSauce,
                () => CheesesAndToppings(data), () => BakeAndSeasonings(data), () => Delivery(data), TransitionScene, Splash
            };
            for (int i = 0; i < BuildList.Length; i++) Engine.AddScene(BuildList[i], builders[i]);
        }

        // Helpers.
        public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
        {
            var go = new GameObject(name);
            // worldPositionStays is false and localPosition is set afterwards, so x and y are
            // always relative to the parent; without a parent they are world coordinates.
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        static GameObject Img(string name, GameObject parent, float x = 0, float y = 0)
        {
            var go = Obj(name, parent, x, y);
            // Each Img gets its own new 32 by 32 Blank sprite.
            go.AddComponent<Image>().sprite = GameData.Blank();
            return go;
        }

        static GameObject Btn(string name, GameObject parent, float x = 0, float y = 0)
        {
            var go = Img(name, parent, x, y);
            go.AddComponent<Button>();
            return go;
        }

        static GameObject Off(GameObject go)
        {
            // Returns its argument so it can wrap a builder call, as in Off(Img(...)).
            go.active = false;
            return go;
        }

        static GameObject Trigger(GameObject go, string tag = "Untagged")
        {
            // Tags default to Untagged; callers pass fillRegion, dough or salt_pepper, and
            // Player.Touch sends this collider with the trigger messages.
            go.tag = tag;
            go.AddComponent<Collider2D>();
            return go;
        }

        static GameObject Label(string name, GameObject parent, float x = 0, float y = 0)
        {
            // The Text lives on the child named text, child 0 of the label.
            var go = Obj(name, parent, x, y);
            Obj("text", go).AddComponent<Text>();
            return go;
        }

        static T Camera<T>() where T : Component
        {
            var camera = Obj("Main Camera");
            // The MainCamera tag lets Camera.main find it, and Game.Controller reads the scene
            // controller from that camera, so each builder makes one camera.
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            return camera.AddComponent<T>();
        }

        static GameObject Canvas()
        {
            var canvas = Obj("Canvas");
            // Every canvas built through this helper carries a MenuManager.
            canvas.AddComponent<MenuManager>();
            return canvas;
        }

        static GameObject Hint(string name, GameObject parent)
        {
            var go = Img(name, parent);
            go.AddComponent<Animator>();
            return go;
        }

        // The cheese and seasoning hints: the "action" clip ends by starting the idle wait again.
        static void CheeseHint(GameObject go)
        {
            var hint = go.AddComponent<CheeseTutorial>();
            // Both cheese and seasoning hints go through this helper, so the seasoning hint also
            // carries a CheeseTutorial.
            go.GetComponent<Animator>().AddState("action", 2, hint.startCourAgain);
        }

        static List<GameObject> Points(GameObject parent, string name, params float[] xy)
        {
            var points = new List<GameObject>();
            // xy is read in pairs and the points are named name0, name1 and so on; Points(p,
            // "ladleHintPoint", 400, 0, 0, 0) gives ladleHintPoint0 at (400, 0) and
            // ladleHintPoint1 at (0, 0), and xy needs an even count.
            for (int i = 0; i < xy.Length; i += 2) points.Add(Obj(name + i / 2, parent, xy[i], xy[i + 1]));
            return points;
        }

        // The kept objects and the intro's wait.
        static void Intro(GameData data)
        {
            // GameMenager receives the orders, toppings, cheeses and seasonings; Player later
            // reads orderedPizza and pizza from its instance.
            var gm = Obj("GameMenager").AddComponent<GameMenager>();
            gm.orders = data.orders;
            gm.toppings = data.toppings;
            gm.cheeses = data.cheeses;
            gm.seasonings = data.seasonings;
            Obj("UIData").AddComponent<UIData>();
            var sound = Obj("SoundManager");
            var sm = sound.AddComponent<SoundManager>();
            sm.menuMusic = Obj("menuMusic", sound).AddComponent<AudioSource>();
            sm.gameplayMusic = Obj("gameplayMusic", sound).AddComponent<AudioSource>();
            sm.buttonClick = Obj("buttonClick", sound).AddComponent<AudioSource>();
            sm.buttonClick2 = Obj("buttonClick2", sound).AddComponent<AudioSource>();
            var holder = Obj("TransitionScreenHolder");
            // AnimationHolder is a child of the kept holder, so it stays too, and Game.Transition
            // finds it by the path TransitionScreenHolder/AnimationHolder.
            Object.DontDestroyOnLoad(holder);
            var animationHolder = Obj("AnimationHolder", holder);
            var goNext = animationHolder.AddComponent<animatorController>();
            var animator = animationHolder.AddComponent<Animator>();
            // TransitionShow is registered with GoNextScene and TransitionHide with no callback,
            // each 0.5 long.
            animator.AddState("TransitionShow", 0.5f, goNext.GoNextScene);
            animator.AddState("TransitionHide", 0.5f, null);
            Camera<IntroLoading>();
        }

        static void Splash()
        {
            var splash = Camera<animatorController>();
            var animator = splash.gameObject.AddComponent<Animator>();
            // Registered with GoNextScene and played as soon as the scene is built.
            animator.AddState("Splash", 2, splash.GoNextScene);
            animator.Play("Splash");
        }

        static void TransitionScene() => Camera<TransitionSceneController>();

        // Play button, ringing phone, customer and order cloud.
        static void MainScene(GameData data)
        {
            var main = Camera<MainSceneController>();
            var canvas = main.canvas = Canvas();
            main.charsPrefabs = data.characters;
            // The spawn point for customer prefabs sits 600 units left of the centre.
            main.PosForPrefabInst = Obj("PosForPrefabInst", canvas, -600, 0);
            main.character = Obj("character", canvas);
            main.ShineLogo = Img("ShineLogo", canvas, 0, 500);
            // The logo stands at (0, 500), and its start point is at (0, 1200).
            main.logo = Mover("logo", canvas, 0, 500, false, 0, 1200);
            main.logo.GetComponent<OnMainSceneScriptForMoveObjects>().logo = true;
            main.menuWithBtns = Obj("menuWithBtns", canvas);
            // The menu buttons stand at y = -1200 (privacy at -1300), and their start points are
            // at y = 0, -200 and -300.
            main.playBtn = Mover("playBtn", main.menuWithBtns, 0, -1200, true, 0, 0);
            main.rateBtn = Mover("rateBtn", main.menuWithBtns, -200, -1200, true, -200, -200);
            main.soundBtn = Mover("soundBtn", main.menuWithBtns, 200, -1200, true, 200, -200);
            main.privacyBtn = Mover("privacyBtn", main.menuWithBtns, 0, -1300, true, 0, -300);
            main.soundBtn.AddComponent<SoundSettings>().soundOff = Off(Img("soundOff", main.soundBtn));
            // The order cloud stands at (900, 300); moving its destination child to local (-700,
            // 0) places that child at (200, 300) on the canvas.
            var order = main.orderDialogCloud = Mover("order", canvas, 900, 300, false, 0, 0);
            order.GetComponent<OnMainSceneScriptForMoveObjects>().character_or_order = true;
            order.transform.GetChild(0).localPosition = new Vector3(-700, 0, 0);
            // orderText comes after the destination, so it is child 1, the index AnswerPhone
            // reads; takeOrder is child 2 and starts non-interactable.
            Obj("orderText", order).AddComponent<Text>();
            Btn("takeOrder", order, 0, -150).GetComponent<Button>().interactable = false;
            // AnswerPhone waits on this Button's interactable flag, and TakeAnotherOrder waits on
            // this Animator's ringing bool.
            main.phonepart1 = Btn("phonepart1", canvas, 300, -400);
            main.phonepart1.AddComponent<Animator>();
            main.phonepart1.AddComponent<AudioSource>().enabled = false;
            main.phonepart2 = Img("phonepart2", canvas, 300, -400);
            main.phonepart2.AddComponent<Animator>();
            main.tutorialForPhone = Off(Img("tutorialForPhone", canvas, 300, -400));
        }

        // An element that slides between its start, its first child (the destination) and pointForStart.
        static GameObject Mover(string name, GameObject parent, float x, float y, bool button, float startX, float startY)
        {
            var go = button ? Btn(name, parent, x, y) : Img(name, parent, x, y);
            // Created before any other child so that GetChild(0) returns it, as MainScene does for
            // the order cloud.
            Obj("destination", go);
            // The start point is a root object, so startX and startY are in world terms, while x
            // and y are local to the parent.
            go.AddComponent<OnMainSceneScriptForMoveObjects>().pointForStart = Obj(name + "Point", null, startX, startY).transform;
            return go;
        }

        // Choose a dough, put its ingredients in the bowl and mix, then stretch it and choose a shape.
        static void MakeDough(GameData data)
        {
            var c = Camera<DoughSceneController>();
            var canvas = Canvas();
            c.doughs = data.doughs;
            c.DoughPrefBtn = data.doughButtonPrefab;
            c.topy = Obj("topy", canvas, 0, 700);
            c.doughType = Obj("doughType", canvas);
            c.DoughTypes = Obj("DoughTypes", c.doughType);

            var making = c.doughMaking = Obj("doughMaking", canvas);
            // The bowl is tagged fillRegion; Player drags each ingredient to fillPoint, 50 above
            // the bowl, and sends it the bowl's trigger.
            Trigger(Img("bowl", making), "fillRegion");
            c.fillPoint = Obj("fillPoint", making, 0, 50);
            c.DoughShapeInBowl = Img("DoughShapeInBowl", making);
            c.imageAfterIngridientsInBowl = Img("imageAfterIngridientsInBowl", making).GetComponent<Image>();
            // Four slots 200 apart, from x = -300 to 300 at y = -500, with inactive labels 100
            // lower; four matches the Wholegrain dough's ingredient count.
            for (int i = 0; i < 4; i++)
            {
                var slot = Img("ingridient" + i, making, -300 + 200 * i, -500);
                slot.AddComponent<IngridientDragController>();
                c.ingridientsOnTable.Add(slot);
                c.labelsNamesOnTable.Add(Off(Label("label" + i, making, -300 + 200 * i, -600)));
            }
            c.Tutorial = Img("Tutorial", making);
            c.Tutorial.AddComponent<IngridientTutorial>();
            c.slider = Off(Obj("slider", making, 0, 400)).AddComponent<Slider>();
            c.ladle = Img("ladle", making, 400, 0);
            c.ladle.AddComponent<AudioSource>();
            // Two mixing sprites for the dough ladle; the sauce ladle in MakeSauce gets one.
            c.ladle.AddComponent<Ladle>().ingridientsWhenMixing.AddRange(new[] { GameData.Blank(), GameData.Blank() });
            c.LadleTutorialPanel = Off(Obj("LadleTutorialPanel", making));
            c.LadleTutorial = LadleHint(c.LadleTutorialPanel);
            c.forwardBtn = Off(Btn("forwardBtn", making, 400, 600));
            c.backBtn = Btn("backBtn", making, -400, 600);
            c.Scroll = Obj("Scroll", making);

            var stretching = c.doughStretching = Obj("doughStretching", canvas);
            // stretch is the first child of doughStretching, which Player reads with GetChild(0).
            var stretch = Obj("stretch", stretching).AddComponent<StretchDought>();
            stretch.Dough = Trigger(Img("Dough", stretch.gameObject), "dough");
            stretch.DoughBeforeStretch = Img("DoughBeforeStretch", stretch.gameObject);
            stretch.rollingPin = Img("rollingPin", stretch.gameObject, 0, -400);
            stretch.rollingPin.AddComponent<AudioSource>();
            stretch.rollingPin.AddComponent<RollingPinController>();
            // The stretch slider starts active, and Player keeps rolling for as long as it stays
            // active.
            stretch.slider = Obj("stretchSlider", stretch.gameObject, 0, 400).AddComponent<Slider>();
            stretch.maskForShape = Img("maskForShape", stretch.gameObject).GetComponent<Image>();
            Img("shape", stretch.maskForShape.gameObject);
            // The shape list starts inactive; Player waits for it after rolling.
            stretch.ScrollShapes = Off(Obj("ScrollShapes", stretch.gameObject, 0, -500));
            foreach (Shapes shape in System.Enum.GetValues(typeof(Shapes)))
            {
                // One ShapeChooseBtn per Shapes value, named after it; Player matches on the shape
                // field.
                var choose = Btn(shape.ToString(), stretch.ScrollShapes).AddComponent<ShapeChooseBtn>();
                choose.shape = shape;
                choose.shapeInMenu = GameData.Blank();
                choose.shapeDough = GameData.Blank(64, 64);
                choose.shapeMask = GameData.Blank(64, 64);
            }
            // One object is both the controller's TutorialStretch and the stretch script's
            // Tutorial, as forwardBtnStretch below is shared the same way.
            var hint = c.TutorialStretch = stretch.Tutorial = Off(Img("TutorialStretch", stretching));
            var stretchHint = hint.AddComponent<DoughStretchTutorial>();
            stretchHint.startPoint = Obj("stretchHintStart", stretching, 0, -400);
            // Hint points at (0, -400), (0, 0) and (0, -300), starting from the rolling pin's
            // position.
            stretchHint.points = Points(stretching, "stretchHintPoint", 0, -400, 0, 0, 0, -300);
            c.forwardBtnStretch = stretch.forwardBtn = Off(Btn("forwardBtnStretch", stretching, 400, 600));
            c.backBtnStretch = Btn("backBtnStretch", stretching, -400, 600);

            // OrderBook starts inactive, which is why Player reaches it through Game.Under.
            var book = Off(Img("OrderBook", canvas)).AddComponent<OrderBook>();
            Obj("bookText", book.gameObject).AddComponent<Text>();
            book.point = Obj("bookPoint", canvas).transform;
            Btn("recipeBtn", canvas, 400, 800);
            Btn("homeBtn", canvas, -400, 800).AddComponent<HomeBtn>();
        }

        // The ladle hint: child 0 is its hand; it moves from points[0] to points[1] over the bowl.
        static GameObject LadleHint(GameObject parent)
        {
            var go = Hint("LadleTutorial", parent);
            Img("hand", go);
            var hint = go.AddComponent<LadleTutorial>();
            hint.image = go.GetComponent<Image>();
            // Starts at (400, 0), where both dough and sauce scenes put their ladle.
            hint.startPoint = Obj("ladleHintStart", parent, 400, 0);
            hint.points = Points(parent, "ladleHintPoint", 400, 0, 0, 0);
            go.GetComponent<Animator>().AddState("ladleMixing", 2, hint.goBackAndWait7Sec);
            return go;
        }

        // Cut the tomato, grind the salt with the mill, put the oil in, and mix.
        static void MakeSauce(GameData data)
        {
            var c = Camera<SauceSceneCotroller>();
            var canvas = Canvas();
            c.sauces = data.sauces;
            Obj("topy", canvas, 0, 700);
            var panel = c.MakeSauce = Obj("MakeSauce", canvas);
            c.bowl = Trigger(Img("bowl", panel), "fillRegion");
            c.fillPoint = Obj("fillPoint", panel, 0, 50);
            c.imageAfterIngridientsInBowl = Img("imageAfterIngridientsInBowl", panel).GetComponent<Image>();
            // Slot names follow the sauce's ingredient order in GameData, and only the salt slot
            // is flagged salt_or_pepper, which sends Player to Grind.
            string[] slots = { "tomato", "salt", "oil" };
            for (int i = 0; i < slots.Length; i++)
            {
                // Three slots 300 apart at x = -300, 0 and 300, y = -500, with labels 100 below.
                var slot = Img(slots[i], panel, -300 + 300 * i, -500);
                slot.AddComponent<IngridientDragController>().salt_or_pepper = slots[i] == "salt";
                c.ingridientsOnTable.Add(slot);
                c.labelNames.Add(Label("label" + i, panel, -300 + 300 * i, -600));
            }
            // Slot 1 is the salt, so the mill and its stars go there.
            SaltMill(c.ingridientsOnTable[1]);
            c.Tutorial = Img("Tutorial", panel);
            c.Tutorial.AddComponent<IngridientTutorial>();
            c.slider = Off(Obj("slider", panel, 0, 400)).AddComponent<Slider>();
            c.ladle = Img("ladle", panel, 400, 0);
            c.ladle.AddComponent<AudioSource>();
            c.ladle.AddComponent<Ladle>().ingridientsWhenMixing.Add(GameData.Blank());
            c.ladleTutorial = LadleHint(Off(Obj("LadleTutorialPanel", panel)));
            c.forwardBtnFinishedSauce = Off(Btn("forwardBtnFinishedSauce", panel, 400, 600));
            c.backBtn = Btn("backBtn", panel, -400, 600);

            // The cut panel starts inactive, and Player.Cut keeps cutting only while it is active;
            // it carries its own ObjForCutting named PanelCut.
            var cut = c.cuttingPanel = Off(Obj("PanelCut", canvas));
            cut.AddComponent<ObjForCutting>().name = "PanelCut";
            // The knife stand at (300, 200) is also where the cut hint starts.
            var stand = Obj("KnifeStand", cut, 300, 200);
            c.knife = Img("knife", stand);
            c.knife.AddComponent<AudioSource>();
            var knife = c.knife.AddComponent<Knife>();
            c.CuttingObjHolder = Obj("CuttingObjHolder", cut, -600, 0);
            c.CutTutorial = knife.TutorialCut = Img("CutTutorial", cut);
            var cutHint = c.CutTutorial.AddComponent<CuttingTutorial>();
            cutHint.startPoint = Obj("cutHintStart", cut, 300, 200);
        }

        // Salt: its stars (tag salt_pepper) go round it; the mill, dragged round, passes them.
        static void SaltMill(GameObject salt)
        {
            var mills = salt.AddComponent<SaltAndPepperController>();
            // Two laps, which Player.Grind reads back from circleTimes.
            mills.circleTimes = 2;
            // Pairs give four stars 100 from the salt, at (0, 100), (100, 0), (0, -100) and (-100,
            // 0), named star0 to star3.
            float[] round = { 0, 100, 100, 0, 0, -100, -100, 0 };
            for (int i = 0; i < round.Length; i += 2)
                Trigger(Img("star" + i / 2, salt, round[i], round[i + 1]), "salt_pepper").AddComponent<SaltPepperCollider>();
            // The mill stands 150 above the salt and carries a Rigidbody2D.
            mills.mill = Img("mill", salt, 0, 150);
            mills.mill.AddComponent<Rigidbody2D>();
            var mill = mills.mill.AddComponent<MillLunch>();
            mill.forAnimation = Img("millAnimation", mills.mill);
            mill.forAnimation.AddComponent<Animator>();
            mill.forAnimation.AddComponent<AudioSource>();
        }

        /// <summary>
        /// The colour given to PaintDemoController, and the colour Player.SaucePixels counts
        /// exactly.
        /// </summary>
        public static readonly Color SauceColor = new Color(0.8f, 0.1f, 0.05f);

        // Drag the sauce bowl over the pizza and paint.
        static void PaintWithSauce()
        {
            var c = Camera<PaintSauceSceneController>();
            var canvas = Canvas();
            Obj("topy", canvas, 0, 700);
            var paint = c.paintController = canvas.AddComponent<PaintDemoController>();
            paint.paintColor = SauceColor;
            var pizzaBase = Img("pizzaBase", canvas);
            var mask = Img("mask", pizzaBase);
            // CanvasMachine lies under mask under pizzaBase, with a 400 by 400 size; it carries
            // the paint engine whose texture Player inspects.
            c.CanvasMachine = Obj("CanvasMachine", mask);
            c.CanvasMachine.AddComponent<RawImage>();
            ((RectTransform)c.CanvasMachine.transform).sizeDelta = new Vector2(400, 400);
            c.advencedPaint = paint.paintEngine = c.CanvasMachine.AddComponent<AdvancedMobilePaint.AdvancedMobilePaint>();
            // Plate is a trigger with the default tag, and Player sends it to the sauce bowl on
            // entering and leaving.
            Trigger(Obj("Plate", canvas));
            c.picturePaint = Img("picturePaint", canvas);
            c.drawPicture = Img("drawPicture", canvas);
            c.picture = Img("picture", canvas);
            c.btnSauce = Btn("btnSauce", canvas, 0, -700);
            var bowl = Img("bowlWithSauce", canvas, 300, -500);
            bowl.AddComponent<AudioSource>();
            var paintBowl = bowl.AddComponent<bowlWithSaucePaint>();
            paintBowl.sauceImage = Off(Img("sauce", bowl));
            paintBowl.sprites.AddRange(new[] { GameData.Blank(), GameData.Blank(), GameData.Blank() });
            c.tutorial = Hint("tutorial", canvas);
            var paintHint = c.tutorial.AddComponent<PaintTutorial>();
            c.tutorial.GetComponent<Animator>().AddState("PaintTutorial", 2, paintHint.AnimationFinished_startTimer);
        }

        // Shapes named by the lower-cased Shapes value: child 0 the mask, its child 0 the pizza.
        static List<GameObject> PizzaShapes(GameObject parent)
        {
            var shapes = new List<GameObject>();
            foreach (Shapes shape in System.Enum.GetValues(typeof(Shapes)))
            {
                // Names are lower-cased Shapes values, for example Circle gives circle, and every
                // shape starts inactive.
                var go = Off(Img(shape.ToString().ToLower(), parent));
                Obj("pizza", Img("mask", go)).AddComponent<RawImage>();
                shapes.Add(go);
            }
            return shapes;
        }

        static GameObject PizzaArea(GameObject parent)
        {
            var area = Trigger(Obj("PizzaArea", parent));
            area.AddComponent<puttingToppingsOrCheesesOnPizza>();
            return area;
        }

        static GameObject VideoPopUp(GameObject canvas)
        {
            var popUp = Off(Obj("PopUpVideo", canvas));
            Btn("watchVideo", popUp);
            return popUp;
        }

        // Toppings by category, then cheeses, tapped onto the pizza.
        static void CheesesAndToppings(GameData data)
        {
            var c = Camera<CheeseToppingSceneController>();
            var canvas = Canvas();
            c.cheeses = data.cheeses;
            c.toppings = data.toppings;
            c.toppingPrefab = data.piecePrefab;
            c.toppingMenuBtnPrefab = data.toppingButtonPrefab;
            c.checkedImage = Img("checkedImage", canvas);
            c.PopUpVideo = VideoPopUp(canvas);
            var toppings = c.toppingsPanel = Obj("toppingsPanel", canvas);
            c.shapes = PizzaShapes(toppings);
            // shapes[0] is the starting parent, and pizza is found as child 0 of its child 0.
            c.pizzaParent = c.shapes[0];
            c.pizza = c.shapes[0].transform.GetChild(0).GetChild(0).gameObject;
            // PizzaArea is a direct child of Canvas, the path Player.PutToppingsAndCheeses looks
            // up.
            PizzaArea(canvas);
            c.categoryBtnsToppings = Obj("categoryBtnsToppings", toppings, 0, -700);
            // Buttons are added in this order, so meat is child 0 and is stored as meatBtnCat;
            // each category's scroll sits in its own panel, which starts inactive.
            foreach (var category in new[] { "meat", "vegetables", "seafood" })
            {
                Btn(category, c.categoryBtnsToppings).AddComponent<ToppingCategoryBtn>();
                var scroll = Obj(category + "Scroll", Off(Obj(category + "Panel", toppings, 0, -500)));
                if (category == "meat") c.scrollMeat = scroll;
                else if (category == "vegetables") c.scrollVege = scroll;
                else c.scrollSea = scroll;
            }
            c.meatBtnCat = c.categoryBtnsToppings.transform.GetChild(0).gameObject;
            c.TutorialTopping = Hint("TutorialTopping", toppings);
            Img("hand", c.TutorialTopping);
            Img("circle", c.TutorialTopping);
            var toppingHint = c.TutorialTopping.AddComponent<ToppingTutorial>();
            c.TutorialTopping.GetComponent<Animator>().AddState("action", 2, toppingHint.startCounterAgain);

            var cheeses = c.cheesesPanel = Off(Obj("cheesesPanel", canvas));
            c.cheesesHolder = Obj("cheesesHolder", cheeses, 0, -500);
            // One button per cheese in GameData, 300 apart, each with an inactive lock child and
            // an inactive label below.
            for (int i = 0; i < data.cheeses.cheeses.Count; i++)
            {
                var button = Btn("cheese" + i, c.cheesesHolder, -300 + 300 * i, 0);
                Off(Img("lock", button));
                button.AddComponent<CheeseController>();
                c.cheesesOnTable.Add(button);
                c.cheesesLabelsNames.Add(Off(Label("cheeseLabel" + i, cheeses, -300 + 300 * i, -600)));
            }
            c.TutorialCheeses = Hint("TutorialCheeses", cheeses);
            CheeseHint(c.TutorialCheeses);
        }

        // Bake with the temperature, heaters and timer dials, then season.
        static void BakeAndSeasonings(GameData data)
        {
            var c = Camera<Baking_Seasoning_SceneController>();
            var canvas = Canvas();
            c.seassonings = data.seasonings;
            c.toppingPrefab = data.piecePrefab;
            c.cheesePrefab = data.piecePrefab;
            c.bakedEggSprite = GameData.Blank();
            c.afterBake = new Color(0.9f, 0.75f, 0.5f);
            c.MoreBaked = new Color(0.7f, 0.5f, 0.3f);
            c.checkedImage = Img("checkedImage", canvas);
            c.popUpVideo = VideoPopUp(canvas);
            Obj("DownSide", canvas).AddComponent<AudioSource>();
            Obj("PointForPizzaSeasonings", canvas, 0, 200);

            var baking = c.panelBaking = Obj("panelBaking", canvas);
            c.shapes = PizzaShapes(baking);
            c.pizzaParent = c.shapes[0];
            c.pizza = Img("pizzaSprite", baking);
            // One baked sprite and one more-baked sprite per shape, so both lists have as many
            // entries as shapes.
            for (int i = 0; i < c.shapes.Count; i++)
            {
                c.pizza_shapesBaked.Add(GameData.Blank(64, 64));
                c.pizza_shapesMoreBaked.Add(GameData.Blank(64, 64));
            }
            c.temperatureBtn = Btn("temperature", baking, -300, -500);
            c.heatersBtn = Btn("heaters", baking, 0, -500);
            // Three heater positions and inactive heater images at x = -200, 0 and 200, y = 300.
            for (int i = 0; i < 3; i++)
            {
                c.posOfHeaters.Add(Obj("heaterPos" + i, baking, -200 + 200 * i, 300));
                c.heatersImages.Add(Off(Img("heater" + i, baking, -200 + 200 * i, 300)).GetComponent<Image>());
            }
            var clock = Btn("clock", baking, 300, -500);
            clock.AddComponent<AudioSource>();
            c.clockText = Obj("clockText", clock);
            // The clock text starts as "not baked", and Player reports whatever text it holds
            // after the timer is set.
            c.clockText.AddComponent<Text>().text = "not baked";
            c.timerArrowForChange = Img("timerArrowForChange", clock);
            c.timeArrow = Img("timeArrow", baking);
            c.startTimeBtn = Btn("startTime", baking, 300, -700);
            c.slider = Obj("slider", baking).AddComponent<Slider>();
            c.lamp = Img("lamp", baking);
            c.forwardBtnBakePanel = Off(Btn("forwardBtnBakePanel", baking, 400, 600));
            c.bakingTutorial = Hint("bakingTutorial", baking);
            var bakingHint = c.bakingTutorial.AddComponent<BakingTutorial>();
            bakingHint.buttonClock = clock;
            bakingHint.obj1 = Img("hiddenByHint1", baking);
            bakingHint.obj2 = Img("hiddenByHint2", baking);
            bakingHint.obj3 = Img("hiddenByHint3", baking);
            bakingHint.obj4 = Img("hiddenByHint4", baking);
            bakingHint.obj5 = Img("hiddenByHint5", baking);
            c.bakingTutorial.GetComponent<Animator>().AddState("action", 2, bakingHint.ShowElements, bakingHint.HideElements);

            // panelSeasoning starts inactive and holds PizzaArea and SeasoningContent, the names
            // Player looks up.
            var seasoning = c.panelSeasoning = Off(Obj("panelSeasoning", canvas));
            PizzaArea(seasoning);
            var content = Obj("SeasoningContent", seasoning, 0, -500);
            // One seasoning button per GameData seasoning, 300 apart, each with an inactive lock
            // child.
            for (int i = 0; i < data.seasonings.seasonings.Count; i++)
            {
                var button = Btn("seasoning" + i, content, -300 + 300 * i, 0);
                Off(Img("lock", button));
                button.AddComponent<SeasoningsController>();
                c.labelsNames.Add(Label("seasoningLabel" + i, seasoning, -300 + 300 * i, -600));
            }
            c.seassoningTutorial = Hint("seassoningTutorial", seasoning);
            // The seasoning hint goes through CheeseHint as well.
            CheeseHint(c.seassoningTutorial);
        }

        // The courier takes the pizza to the customer, who reacts to it.
        static void Delivery(GameData data)
        {
            var c = Camera<DeliverSceneController>();
            var canvas = c.canvas = Canvas();
            c.chars = data.characters;
            c.startPosOfDeliveryChar = Obj("startPosOfDeliveryChar", canvas, -600, 0);
            c.startPosOfCharacter = Obj("startPosOfCharacter", canvas, 600, 0);
            c.centerPoint = Obj("centerPoint", canvas).transform;
            c.right = Obj("right", canvas, 900, 0).transform;
            c.deliveryChar = Img("deliveryChar", canvas, -600, 0);
            c.deliveryCharPizzaPos = Obj("deliveryCharPizzaPos", c.deliveryChar, 0, 50);
            c.Character = Obj("Character", canvas, 900, 0);
            c.deliveryPizza = Img("deliveryPizza", canvas, 0, -300);
            Img("box", c.deliveryPizza);
            // dialogCloud starts inactive; its reaction image is child 0 and reactionText child 1,
            // which Player.Deliver reads.
            c.dialogCloud = Off(Img("dialogCloud", canvas, 300, 300));
            Img("reaction", c.dialogCloud);
            Obj("reactionText", c.dialogCloud).AddComponent<Text>();
            c.TakeAnotherOrderBtn = Btn("TakeAnotherOrderBtn", canvas, 0, -1200);
            c.TakeAnotherOrderBtn.AddComponent<Animator>();
            // Starts non-interactable at y = -1200; Player.Deliver waits for it to become
            // interactable before reading the result.
            c.TakeAnotherOrderBtn.GetComponent<Button>().interactable = false;
        }
    }
}
