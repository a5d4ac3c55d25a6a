/*
 * Plays the game the way a player would: it calls the scripts' drag, click and button methods and
 * steps the engine between the calls. PlayOneOrder puts the scene steps together in game order.
 * Each step that leaves a scene waits with Game.RunUntilScene for the next scene, and most then
 * run one more frame, so that the next step can find that scene's controller on the main camera.
 * Pointer sets the shared Input pointer before each event, and Touch sends trigger messages by
 * hand. Say reports each action.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace PizzaExample
{
    /// <summary>
    /// A scripted player: taps, drags and presses buttons as a player would, reading only what a
    /// player sees (the order) from the game.
    /// </summary>
    public static class Player
    {
        /// <summary>
        /// A field rather than a method, so the output can be replaced; each line gets the
        /// "[player] " prefix.
        /// </summary>
        public static Action<string> Say = line => Console.WriteLine("[player] " + line);

        /// <summary>
        /// The position reaches the game only through Input.SetPointer; the event object gets no
        /// fields set here.
        /// </summary>
        static PointerEventData Pointer(Vector3 at)
        {
            Input.SetPointer(at);
            return new PointerEventData();
        }

        /// <summary>
        /// The trigger method is called directly with the other object's Collider2D, so the other
        /// object needs one, as Scenes.Trigger and PieceForCutting give.
        /// </summary>
        static void Touch(GameObject go, GameObject other, string message) => go.SendMessage(message, other.GetComponent<Collider2D>());

        /// <summary>Drags the object to a point, over another object's trigger when one is given, and lets go.</summary>
        public static void Drag(GameObject go, Vector3 to, GameObject over = null)
        {
            // A frame runs after each of begin, drag and end, and the trigger is sent after
            // OnDrag, so the enter message arrives with the pointer already at the target.
            go.GetComponent<IBeginDragHandler>().OnBeginDrag(Pointer(go.transform.position));
            Engine.Frame();
            go.GetComponent<IDragHandler>().OnDrag(Pointer(to));
            if (over != null) Touch(go, over, "OnTriggerEnter2D");
            Engine.Frame();
            go.GetComponent<IEndDragHandler>().OnEndDrag(Pointer(to));
            Engine.Frame();
        }

        /// <summary>
        /// The object must carry a component that implements IPointerClickHandler.
        /// </summary>
        public static void Tap(GameObject go) => go.GetComponent<IPointerClickHandler>().OnPointerClick(Pointer(go.transform.position));

        /// <summary>Taps the pizza (the object under the pointer gets OnMouseEnter first).</summary>
        public static void TapPizza(GameObject pizza, float dx = 0, float dy = 0)
        {
            // The button is held for one frame and released for the next, at an offset from the
            // pizza's centre; PutToppingsAndCheeses, for example, taps at (-40, 20) and (40, -20).
            pizza.SendMessage("OnMouseEnter");
            Input.SetPointer(pizza.transform.position + new Vector3(dx, dy, 0));
            Input.SetButton(true);
            Engine.Frame();
            Input.SetButton(false);
            Engine.Frame();
            pizza.SendMessage("OnMouseExit");
        }

        /// <summary>Stirs with the ladle in the bowl until the controller says the mix is done.</summary>
        public static void Mix(GameObject ladleObject, GameObject bowl, Func<bool> done)
        {
            var ladle = ladleObject.GetComponent<Ladle>();
            ladle.OnBeginDrag(Pointer(ladleObject.transform.position));
            Touch(ladleObject, bowl, "OnTriggerEnter2D");
            // Up to 3000 drag steps go round a circle of radius 30 about the bowl, one radian per
            // step, with a frame on every tenth step (at most 300 frames). done is checked before
            // each step, so the loop stops as soon as the controller's forward button shows.
            for (int i = 0; i < 3000 && !done(); i++)
            {
                ladle.OnDrag(Pointer(bowl.transform.position + new Vector3(MathF.Cos(i) * 30, MathF.Sin(i) * 30, 0)));
                if (i % 10 == 0) Engine.Frame();
            }
            ladle.OnEndDrag(Pointer(ladleObject.transform.position));
            Engine.Frame();
            // The exit is sent after OnEndDrag and its frame, while the enter was sent before any
            // drag step.
            Touch(ladleObject, bowl, "OnTriggerExit2D");
        }

        /// <summary>The pop-up's watch button: the rewarded video plays, then the pop-up closes.</summary>
        public static void WatchVideo(GameObject popUp)
        {
            Say("watches the video to unlock");
            // Calls ShowAdXX on the UIData instance directly instead of pressing a button, then
            // hides the pop-up itself.
            UIData._Instance.ShowAdXX();
            popUp.SetActive(false);
        }

        public static void StartGame()
        {
            // Boot loads Intro; after MainScene becomes active, 2.5 more seconds pass before the
            // player acts.
            Game.Boot();
            Game.RunUntilScene("MainScene", 10);
            Engine.Run(2.5f);
            Say("is at the main menu");
        }

        /// <summary>Presses Play, waits for the phone to ring and answers it; returns the order text.</summary>
        public static string AnswerPhone()
        {
            var main = Game.Controller<MainSceneController>();
            // Play is pressed only while its button is active.
            if (main.playBtn.active) main.BtnPlay();
            // Waits up to 5 seconds for the phone's Button to become interactable before tapping
            // it.
            Engine.RunUntil(() => main.phonepart1.GetComponent<Button>().interactable, 5);
            Say("hears the phone ring and answers it");
            main.PhoneTap();
            Engine.Run(2);
            // Child 1 of the order cloud is orderText, because the Mover's destination was created
            // first as child 0 in Scenes.MainScene.
            string order = main.orderDialogCloud.transform.GetChild(1).GetComponent<Text>().text;
            Say("reads the order:\n" + order);
            return order;
        }

        public static void TakeOrder()
        {
            Game.Controller<MainSceneController>().TakeOrder();
            Game.RunUntilScene("MakeDough");
            Engine.Frame();
            Say("takes the order");
        }

        public static void MakeDough(Pizza order)
        {
            var c = Game.Controller<DoughSceneController>();
            // Game.Under is used because OrderBook is built inactive, and GameObject.Find does not
            // return inactive objects.
            var book = Game.Under("Canvas/OrderBook").GetComponent<OrderBook>();
            book.Show();
            Engine.Frame();
            Say("opens the recipe book: " + book.bookText.text.Replace("\n", ""));
            book.Hide();
            // Every dough button is scanned, and only the one whose dough name matches the order's
            // dough is pressed; its choose script is child 3.
            foreach (Transform button in c.DoughTypes.transform)
            {
                var choose = button.GetChild(3).GetComponent<DoughChooseBtn>();
                if (choose.dough.name == order.dough.name) { choose.playSound(); choose.ChooseDoughType(); }
            }
            Engine.Frame();
            Say("chooses the " + c.choosenDough.name + " dough");
            var bowl = Game.Under("Canvas/doughMaking/bowl");
            // Ingredient i of the chosen dough is dragged from table slot i onto fillPoint with
            // the bowl's trigger; the scene has four slots, as many as the longest dough in
            // GameData.
            for (int i = 0; i < c.choosenDough.ingridients.Count; i++)
            {
                Drag(c.ingridientsOnTable[i], c.fillPoint.transform.position, bowl);
                Say("puts " + c.choosenDough.ingridients[i].name + " into the bowl");
            }
            Mix(c.ladle, bowl, () => c.forwardBtn.active);
            Say("mixes the dough");
            c.Foward();
            Engine.Frame();
            // stretch is the first child of doughStretching in Scenes.MakeDough.
            var stretch = c.doughStretching.transform.GetChild(0).GetComponent<StretchDought>();
            var pin = stretch.rollingPin.GetComponent<RollingPinController>();
            pin.OnBeginDrag(Pointer(pin.transform.position));
            Touch(pin.gameObject, stretch.Dough, "OnTriggerEnter2D");
            // The pin rolls from y = -100 up to y = 90 in steps of 10 ((i % 20) runs 0 to 19),
            // with a frame every tenth step, until the stretch slider hides or 1000 steps pass.
            for (int i = 0; i < 1000 && stretch.slider.gameObject.active; i++)
            {
                pin.OnDrag(Pointer(new Vector3(0, (i % 20) * 10 - 100, 0)));
                if (i % 10 == 0) Engine.Frame();
            }
            pin.OnEndDrag(Pointer(pin.transform.position));
            Touch(pin.gameObject, stretch.Dough, "OnTriggerExit2D");
            // ScrollShapes is built inactive, so shape choice waits up to 3 seconds for it.
            Engine.RunUntil(() => stretch.ScrollShapes.active, 3);
            Say("stretches the dough");
            foreach (Transform button in stretch.ScrollShapes.transform)
            {
                var choose = button.GetComponent<ShapeChooseBtn>();
                if (choose.shape == order.shape) { choose.playSound(); choose.SetShape(); }
            }
            // The shape reported is read back from GameMenager, not taken from the order.
            Say("chooses the " + GameMenager.instance.pizza.shape + " shape");
            c.Foward();
            // Game.Transition plays TransitionShow, which Scenes.Intro registers together with
            // GoNextScene.
            Game.Transition();
            Game.RunUntilScene("MakeSauce");
            Engine.Frame();
        }

        /// <summary>Takes the ingredients on the table in turn: cuts one that needs it, grinds salt or pepper with the mill, and puts each into the bowl.</summary>
        public static void PutSauceIngredientsInBowl()
        {
            var c = Game.Controller<SauceSceneCotroller>();
            foreach (var item in c.ingridientsOnTable)
            {
                var drag = item.GetComponent<IngridientDragController>();
                // The component is read before the active check; inactive slots are then skipped.
                if (!item.active) continue;
                // Salt or pepper is only ground with the mill and never dragged into the bowl.
                if (drag.salt_or_pepper) { Grind(item); continue; }
                // Whether to cut is decided before dragging; the sauce tomato starts with 2 cuts
                // from GameData.
                bool cut = drag.RemainingCutts > 0;
                if (cut) Cut(c, item);
                Drag(item, c.fillPoint.transform.position, c.bowl);
                Say("puts the " + (cut ? "cut " : "") + drag.ingridient.name + " into the bowl");
            }
        }

        // Taps the ingredient, then cuts each piece that comes onto the stand along each of its lines.
        static void Cut(SauceSceneCotroller c, GameObject item)
        {
            var knife = c.knife.GetComponent<Knife>();
            Tap(item);
            // Waits 2.2 seconds after the tap before the first stroke.
            Engine.Run(2.2f);
            // At most 10 pieces; the loop ends once cuttingPanel is no longer active.
            for (int piece = 1; c.cuttingPanel.active && piece <= 10; piece++)
            {
                // The line count and the end point come from the knife's current objForCutScript
                // for each stroke, and the end point is taken at that script's index, not at the
                // loop counter.
                int lines = knife.objForCutScript.points.Count;
                for (int line = 0; line < lines; line++)
                {
                    var end = knife.objForCutScript.points[knife.objForCutScript.index].p2;
                    knife.OnBeginDrag(Pointer(knife.transform.position));
                    knife.OnDrag(Pointer(end.transform.position));
                    Touch(c.knife, end, "OnTriggerEnter2D");
                    knife.OnEndDrag(Pointer(end.transform.position));
                    // Waits 1.2 seconds between the strokes on one piece and 2.3 seconds after its
                    // last stroke; with two lines that is 1.2 seconds, then 2.3.
                    Engine.Run(line + 1 < lines ? 1.2f : 2.3f);
                }
                // Two more seconds when the panel is still open after the last line.
                if (c.cuttingPanel.active) Engine.Run(2);
                Say("cuts piece " + piece + " of the " + item.GetComponent<IngridientDragController>().ingridient.name);
            }
        }

        // Taps the salt or pepper over the bowl and turns the mill round it the set number of laps.
        static void Grind(GameObject item)
        {
            Tap(item);
            Engine.Frame();
            var pepperMill = item.GetComponent<SaltAndPepperController>();
            var mill = pepperMill.mill.GetComponent<MillLunch>();
            mill.OnBeginDrag(Pointer(mill.transform.position));
            // circleTimes laps, each dragging the mill over every star in turn with a frame per
            // star; Scenes.SaltMill sets 2 laps over 4 stars, which makes 8 frames.
            for (int lap = 0; lap < pepperMill.circleTimes; lap++)
            {
                foreach (var star in pepperMill.collidersForCircling)
                {
                    mill.OnDrag(Pointer(star.transform.position));
                    Touch(mill.gameObject, star, "OnTriggerEnter2D");
                    Engine.Frame();
                }
                Say("turns the mill round the " + item.GetComponent<IngridientDragController>().ingridient.name + ", lap " + (lap + 1));
            }
            mill.OnEndDrag(Pointer(mill.transform.position));
            Engine.Frame();
        }

        public static void MakeSauce()
        {
            var c = Game.Controller<SauceSceneCotroller>();
            PutSauceIngredientsInBowl();
            // Mixing ends when forwardBtnFinishedSauce shows.
            Mix(c.ladle, c.bowl, () => c.forwardBtnFinishedSauce.active);
            Say("mixes the sauce");
            Game.Transition();
            Game.RunUntilScene("PaintWithSauce");
            Engine.Frame();
        }

        /// <summary>Pixels of the texture that hold the sauce's colour.</summary>
        public static int SaucePixels(Texture2D tex)
        {
            var sauce = Scenes.SauceColor;
            int count = 0;
            // r, g and b are compared exactly and alpha is ignored, so only pixels of exactly
            // Scenes.SauceColor count.
            foreach (var pixel in tex.GetPixels()) if (pixel.r == sauce.r && pixel.g == sauce.g && pixel.b == sauce.b) count++;
            return count;
        }

        public static void PaintSauce(bool withSauce)
        {
            var c = Game.Controller<PaintSauceSceneController>();
            if (withSauce)
            {
                var bowl = Game.Under("Canvas/bowlWithSauce");
                var paint = bowl.GetComponent<bowlWithSaucePaint>();
                var plate = Game.Under("Canvas/Plate");
                paint.OnBeginDrag(Pointer(bowl.transform.position));
                paint.OnDrag(Pointer(bowl.transform.position));
                Touch(bowl, plate, "OnTriggerEnter2D");
                Input.SetButton(true);
                // 90 points on an outward spiral round CanvasMachine: 0.7 radians per step, radius
                // from 10 up to 152.4 (10 + 89 × 1.6), one frame each, with the button held
                // throughout.
                for (int i = 0; i < 90; i++)
                {
                    float radius = 10 + i * 1.6f;
                    paint.OnDrag(Pointer(c.CanvasMachine.transform.position + new Vector3(MathF.Cos(i * 0.7f) * radius, MathF.Sin(i * 0.7f) * radius, 0)));
                    Engine.Frame();
                }
                Input.SetButton(false);
                paint.OnEndDrag(Pointer(bowl.transform.position));
                Touch(bowl, plate, "OnTriggerExit2D");
                var tex = c.CanvasMachine.GetComponent<AdvancedMobilePaint.AdvancedMobilePaint>().tex;
                Say("paints the sauce on the pizza: " + SaucePixels(tex) + " of " + tex.width * tex.height + " pixels");
            }
            else Say("leaves the pizza without sauce");
            // tempFunc2 runs whether or not sauce was painted.
            c.tempFunc2();
            Game.Transition();
            Game.RunUntilScene("CheesesAndToppings");
            Engine.Frame();
        }

        public static void PutToppingsAndCheeses(Pizza order)
        {
            var c = Game.Controller<CheeseToppingSceneController>();
            var pizza = Game.Under("Canvas/PizzaArea");
            foreach (var topping in order.toppings)
            {
                // Both the click handler and ChangeCategory are called on the category button
                // whose topping_category name equals the topping's categoryName.
                foreach (Transform category in c.categoryBtnsToppings.transform)
                {
                    var button = category.GetComponent<ToppingCategoryBtn>();
                    if (button.topping_category.name == topping.categoryName) { button.OnPointerClick(Pointer(category.position)); button.ChangeCategory(); }
                }
                Engine.Frame();
                foreach (Transform item in c.activeScroll.transform)
                {
                    var choose = item.GetComponent<ToppingChooseFromMenuBtn>();
                    if (choose.topping.name != topping.name) continue;
                    choose.TakeThisTopping();
                    // When the video pop-up opens after the first choice, the video is watched and
                    // the topping is chosen a second time.
                    if (c.PopUpVideo.active) { WatchVideo(c.PopUpVideo); choose.TakeThisTopping(); }
                }
                // Each topping gets two taps on opposite sides of the pizza centre.
                TapPizza(pizza, -40, 20);
                TapPizza(pizza, 40, -20);
                Say("puts " + topping.name + " on the pizza");
            }
            // forward is called once after the toppings and once again after the cheeses.
            c.forward();
            Engine.Frame();
            foreach (var cheese in order.cheeses)
            {
                foreach (var button in c.cheesesOnTable)
                {
                    var choose = button.GetComponent<CheeseController>();
                    if (choose.cheese.name != cheese.name) continue;
                    choose.SetCurrentCheese();
                    // As with toppings, a cheese is chosen again after the video when the pop-up
                    // appears.
                    if (c.PopUpVideo.active) { WatchVideo(c.PopUpVideo); choose.SetCurrentCheese(); }
                }
                TapPizza(pizza, 0, 30);
                Say("puts " + cheese.name + " on the pizza");
            }
            c.forward();
            Game.RunUntilScene("BakeAndSeasonings");
            Engine.Frame();
        }

        public static void BakeAndSeason(Pizza order)
        {
            var c = Game.Controller<Baking_Seasoning_SceneController>();
            // ChangeTemperature is called three times, whatever the value the controller starts
            // from.
            for (int i = 0; i < 3; i++) c.ChangeTemperature();
            c.Heaters();
            Engine.RunUntil(() => c.heatersBtn.GetComponent<Button>().interactable, 3);
            // 9 changeTime steps for BakedOption.猛火 and 6 for any other option.
            int timer = order.bakedOption == BakedOption.猛火 ? 9 : 6;
            for (int i = 0; i < timer; i++) c.changeTime();
            Say("sets the oven to " + c.temperature + " degrees and the timer to " + c.timerSet + " (" + c.clockText.GetComponent<Text>().text + ")");
            c.startTime();
            // Waits up to 20 seconds for the bake panel's forward button.
            Engine.RunUntil(() => c.forwardBtnBakePanel.active, 20);
            Say("bakes the pizza: " + GameMenager.instance.pizza.bakedOption);
            c.ChangeToSeasonsPanel();
            var pizza = Game.Under("Canvas/panelSeasoning/PizzaArea");
            foreach (var seasoning in order.seasoning)
            {
                // GameObject.Find returns only active objects, and SeasoningContent lies under
                // panelSeasoning, which is built inactive; the find therefore needs that panel to
                // be showing once ChangeToSeasonsPanel has run.
                foreach (Transform button in GameObject.Find("SeasoningContent").transform)
                {
                    var choose = button.GetComponent<SeasoningsController>();
                    if (choose.seasoning.name != seasoning.name) continue;
                    choose.setCurrentSeasoning();
                    if (c.popUpVideo.active) { WatchVideo(c.popUpVideo); choose.setCurrentSeasoning(); }
                }
                TapPizza(pizza, 10, 10);
                Say("seasons the pizza with " + seasoning.name);
            }
            c.NextScene();
            Game.RunUntilScene("checkOrderAndDeliverPizza");
            Engine.Frame();
        }

        /// <summary>Watches the delivery; returns whether the customer is happy.</summary>
        public static bool Deliver()
        {
            var c = Game.Controller<DeliverSceneController>();
            // Waits up to 30 seconds for TakeAnotherOrderBtn to become interactable, then reads
            // the customer Animator's happy bool.
            Engine.RunUntil(() => c.TakeAnotherOrderBtn.GetComponent<Button>().interactable, 30);
            bool happy = c.Character.GetComponent<Animator>().GetBool("happy");
            // Child 1 of dialogCloud is reactionText; child 0 is the reaction image.
            Say("delivers the pizza; the customer is " + (happy ? "happy" : "not happy") + ": \"" + c.reaction + "\", saying \""
                + c.dialogCloud.transform.GetChild(1).GetComponent<Text>().text + "\"");
            return happy;
        }

        public static void TakeAnotherOrder()
        {
            Game.Controller<DeliverSceneController>().takeAnotherOrder();
            Game.RunUntilScene("MainScene");
            var main = Game.Controller<MainSceneController>();
            // Waits up to 5 seconds for the ringing bool and reports whichever state it has then.
            Engine.RunUntil(() => main.phonepart1.GetComponent<Animator>().GetBool("ringing"), 5);
            Say("takes another order; back at the main menu the phone is " + (main.phonepart1.GetComponent<Animator>().GetBool("ringing") ? "ringing again" : "silent"));
        }

        /// <summary>Plays one whole order: from the phone call to the customer's verdict and back.</summary>
        public static bool PlayOneOrder()
        {
            AnswerPhone();
            TakeOrder();
            // The order is taken from GameMenager after TakeOrder; the text returned by
            // AnswerPhone is only reported and never parsed.
            var order = GameMenager.instance.orderedPizza;
            MakeDough(order);
            MakeSauce();
            PaintSauce(order.putSauceOnPizza);
            PutToppingsAndCheeses(order);
            BakeAndSeason(order);
            bool happy = Deliver();
            TakeAnotherOrder();
            return happy;
        }
    }
}
