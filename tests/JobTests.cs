/*
 * Plays each job of the pizza game as a player would, through the headless engine: booting to the
 * menu, the phone call and order, dough, sauce, painting, toppings and cheeses, baking and
 * seasoning, delivery, unlocking by video, the recipe book, the home and sound buttons, idle hints
 * and the Android bridge. A test first brings the game to a scene with Start or PlayTo. It then
 * calls controllers' button handlers and Player actions and moves game time with Engine.Run, Frame
 * or RunUntil. Finally it checks controller fields, the shared pizza on GameMenager.instance and
 * PlayerPrefs. Scene loads land only as frames run, so a step that changes scene waits with
 * RunUntilScene before it reads the new controller with C.
 */
using System.Collections.Generic;
using System.Linq;
using PizzaExample;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, played as a player plays it.</summary>
public class JobTests : TestGame
{
    /// <summary>From the toppings or cheeses panel on to baking, and back with the baking panel's back button.</summary>
    static CheeseToppingSceneController ToBakingAndBack()
    {
        var c = C<CheeseToppingSceneController>();
        // forward moves from toppings to cheeses and from cheeses to baking, so starting on the
        // toppings panel takes one extra step.
        if (c.toppingsPanel.active) c.forward();
        c.forward();
        Game.RunUntilScene("BakeAndSeasonings");
        Engine.Frame();
        C<Baking_Seasoning_SceneController>().Back();
        Game.RunUntilScene("CheesesAndToppings");
        Engine.Frame();
        // The controller is looked up again because the scene was loaded anew, and callers replace
        // their old reference with this one.
        return C<CheeseToppingSceneController>();
    }

    /// <summary>
    /// Searches every category of the test data, and First throws when no topping has the name.
    /// </summary>
    static Topping Topping(string name) => Game.Data.toppings.toppingsCatgegories.SelectMany(c => c.toppings).First(t => t.name == name);

    [Fact]
    public void Start_waits_in_intro_then_splash_and_transition_lead_to_the_main_menu_with_kept_objects_single()
    {
        // Saved before the boot so that the boot reads Parmesan as unlocked, which the last assert
        // of this part checks.
        PlayerPrefs.SetString("cheesesUnlocked", "#Parmesan");
        Game.Boot();
        var scenes = new List<string>();
        float splashAt = 0;
        // Records each scene once, when it becomes current, and notes the game time at which
        // Splash starts; the run stops once MainScene is current.
        Engine.RunUntil(() =>
        {
            if (scenes.LastOrDefault() != Game.Scene) { scenes.Add(Game.Scene); if (Game.Scene == "Splash") splashAt = Time.time; }
            return Game.Scene == "MainScene";
        }, 10);
        Assert.Equal(new[] { "Intro", "Splash", "TransitionScene", "MainScene" }, scenes);
        // Splash begins between 2.5 and 2.6 s of game time, which is how long Intro waits.
        Assert.InRange(splashAt, 2.5f, 2.6f);
        Assert.False(Game.Data.cheeses.cheeses.First(c => c.name == "Parmesan").video_unlocked);

        // Loading Intro again must keep the same three singleton instances, compared member by
        // member as a tuple before and after.
        var kept = (GameMenager.instance, UIData._Instance, SoundManager.Instance);
        SceneManager.LoadScene("Intro");
        Engine.Run(0.1f);
        Assert.Equal(kept, (GameMenager.instance, UIData._Instance, SoundManager.Instance));
    }

    [Fact]
    public void Play_slides_the_menu_away_the_phone_rings_two_seconds_later_and_its_hint_shows_when_idle()
    {
        Start();
        var main = C<MainSceneController>();
        Assert.Equal(0, main.playBtn.transform.position.y, 1);
        main.BtnPlay();
        // 1.9 s is just short of the two-second ring and 0.2 s more passes it, so the phone button
        // is checked on both sides of that moment.
        Engine.Run(1.9f);
        Assert.False(main.phonepart1.GetComponent<Button>().interactable);
        Engine.Run(0.2f);
        Assert.True(main.phonepart1.GetComponent<Button>().interactable);
        Assert.True(main.phonepart1.GetComponent<Animator>().GetBool("ringing"));
        Assert.True(main.phonepart1.GetComponent<AudioSource>().enabled);
        Assert.Equal(-1200, main.playBtn.transform.position.y, 1);
        Assert.False(main.tutorialForPhone.active);
        // At 2.1 s the phone hint is hidden and at 3.2 s it shows, so the idle wait ends between
        // those times; the home button job relies on the same 3.2 s.
        Engine.Run(1.1f);
        Assert.True(main.tutorialForPhone.active);
    }

    [Fact]
    public void The_call_brings_a_customer_never_the_same_twice_in_a_row_and_writes_the_order()
    {
        Start(1);
        // AnswerPhone gives back the order text, and each part below is one labelled piece of it,
        // checked as a substring.
        string text = Player.AnswerPhone();
        foreach (var part in new[] { "面团: Wholegrain", "形状: Square", "调味汁: 调味汁", "配料: Tuna, egg", "奶酪: Parmesan, Cheddar", "烘烤: 猛火", "调料品: Chili" })
            Assert.Contains(part, text);
        var main = C<MainSceneController>();
        Assert.False(main.phonepart1.GetComponent<AudioSource>().enabled);
        Assert.Same(Game.Data.orders.orders[0], main.pizza);
        // Thirty draws would very likely repeat if the picker allowed it, and each draw is
        // compared only with the one just before.
        for (int i = 0; i < 30; i++)
        {
            int last = GameMenager.instance.charPrefabIndex;
            main.TakeRandomChar();
            Assert.NotEqual(last, GameMenager.instance.charPrefabIndex);
        }
    }

    [Fact]
    public void Taking_the_order_stores_it_empties_the_pizza_and_goes_to_make_dough()
    {
        Start(0);
        Player.AnswerPhone();
        // The pizza is read before TakeOrder, so the emptiness asserts pass only if TakeOrder
        // clears these same lists rather than putting in a new pizza.
        var pizza = GameMenager.instance.pizza;
        pizza.toppings.Add(new Topping { name = "Ham" });
        pizza.cheeses.Add(new Cheese { name = "Cheddar" });
        pizza.seasoning.Add(new Seasoning { name = "Chili" });
        C<MainSceneController>().TakeOrder();
        Assert.Same(Game.Data.orders.orders[0], GameMenager.instance.orderedPizza);
        Assert.Empty(pizza.toppings);
        Assert.Empty(pizza.cheeses);
        Assert.Empty(pizza.seasoning);
        Assert.True(Game.RunUntilScene("MakeDough", 5));
    }

    [Fact]
    public void Dough_is_filled_mixed_stretched_and_shaped_and_its_back_buttons_return_to_earlier_panels()
    {
        var order = PlayTo("MakeDough", 1);
        Player.MakeDough(order);
        Assert.Equal("MakeSauce", Game.Scene);
        Assert.Equal("Wholegrain", GameMenager.instance.pizza.dough.name);
        Assert.Equal(Shapes.Square, GameMenager.instance.pizza.shape);
        Assert.NotNull(GameMenager.instance.ShapeMask);

        // Going back from the sauce lands on the stretching panel, whose images must again be
        // those of the chosen dough, testa[1] for this order.
        C<SauceSceneCotroller>().GoBackOnDoughStretchScene();
        Game.RunUntilScene("MakeDough");
        Engine.Frame();
        var dough = C<DoughSceneController>();
        Assert.True(dough.doughStretching.active);
        var stretch = dough.doughStretching.transform.GetChild(0).GetComponent<StretchDought>();
        Assert.Same(Game.Data.doughs.testa[1].DoughPicture, stretch.DoughBeforeStretch.GetComponent<Image>().sprite);
        Assert.Same(Game.Data.doughs.testa[1].StetchDough, stretch.Dough.GetComponent<Image>().sprite);
        // Back steps one panel, from stretching to making, while GoToFirstPanel returns to the
        // dough types, of which there are two here.
        dough.Back();
        Assert.True(dough.doughMaking.active);
        Assert.False(dough.doughStretching.active);
        dough.GoToFirstPanel();
        Engine.Run(0.1f);
        Assert.True(C<DoughSceneController>().doughType.active);
        Assert.Equal(2, C<DoughSceneController>().DoughTypes.transform.childCount);
    }

    [Fact]
    public void Sauce_is_cut_ground_poured_and_mixed_before_painting()
    {
        var order = PlayTo("MakeDough");
        var oil = Game.Data.sauces.sauces[0].ingridients[2];
        // The oil, the third sauce ingredient, is made to need two cuts on a three-piece Olive
        // prefab, so the cutting shows up in the narration.
        oil.intCuttingTimes = 2;
        oil.prefabIfForCut = oil.prefabIfForCutHorizontal = GameData.PieceForCutting("Olive", 3);
        Player.MakeDough(order);
        var c = C<SauceSceneCotroller>();
        var said = new List<string>();
        Player.Say = said.Add;
        Player.PutSauceIngredientsInBowl();
        Assert.Contains("cuts piece 2 of the Olive oil", said);
        var hint = c.ladleTutorial.GetComponent<LadleTutorial>();
        hint.startTutorialImidiatly();
        Assert.True(hint.image.enabled);

        // Drag is one whole gesture, and the calls after it drive the ladle's handlers one by one
        // to watch it follow the pointer.
        Player.Drag(c.ladle, new Vector3(300, -300, 0));
        Engine.Run(0.5f);
        var ladle = c.ladle.GetComponent<Ladle>();
        ladle.OnBeginDrag(new PointerEventData());
        // The pointer is set before the next PointerEventData is made, because that object copies
        // Input.mousePosition when constructed.
        Input.SetPointer(new Vector3(-200, 100, 0));
        ladle.OnDrag(new PointerEventData());
        Engine.Frame();
        Assert.Equal(new Vector3(-200, 100, 0), c.ladle.transform.position);
        ladle.OnEndDrag(new PointerEventData());
        Player.MakeSauce();
        Assert.Equal(3, c.indexOfIngridient);
        Assert.Equal("PaintWithSauce", Game.Scene);
    }

    [Fact]
    public void Painting_sauce_marks_the_pizza_sauced_and_passes_its_texture_on_and_back_returns_to_the_sauce()
    {
        PlayTo("PaintWithSauce");
        C<PaintSauceSceneController>().GoBack();
        // Back from painting reaches MakeSauce within a second, and the sauce is made again before
        // painting.
        Assert.True(Game.RunUntilScene("MakeSauce", 1));
        Engine.Frame();
        Player.MakeSauce();
        Player.PaintSauce(true);
        Assert.Equal("CheesesAndToppings", Game.Scene);
        Assert.True(GameMenager.instance.pizza.putSauceOnPizza);
        // The painted texture and the one the sprite shows must be a single object.
        Assert.Same(GameMenager.instance.textura, GameMenager.instance.sprite.texture);
        Assert.InRange(Player.SaucePixels(GameMenager.instance.textura), 500, 64 * 64);
    }

    [Fact]
    public void Toppings_and_cheeses_are_placed_limited_redrawn_on_back_and_after_baking()
    {
        PlayTo("CheesesAndToppings");
        var c = C<CheeseToppingSceneController>();
        var pizza = Game.Under("Canvas/PizzaArea");
        var meat = c.meatBtnCat.GetComponent<ToppingCategoryBtn>();
        meat.ChangeCategory();
        // Choosing the category twice still leaves 3 buttons, so a repeated choice adds no
        // duplicates.
        meat.ChangeCategory();
        Assert.Equal(3, c.scrollMeat.transform.childCount);
        Engine.Frame();
        c.scrollMeat.transform.GetChild(0).GetComponent<ToppingChooseFromMenuBtn>().TakeThisTopping();
        // 21 taps give 20 Ham, because the 21st is refused by the limit of 20 per name.
        for (int i = 0; i < 21; i++) Player.TapPizza(pizza, i, 0);
        Assert.Equal(20, GameMenager.instance.pizza.toppings.Count(t => t.name == "Ham"));

        c.forward();
        Assert.True(c.cheesesPanel.active);
        Assert.True(c.cheesesOnTable[2].transform.GetChild(0).gameObject.active);
        Assert.False(c.cheesesOnTable[0].transform.GetChild(0).gameObject.active);
        c.cheesesOnTable[0].GetComponent<CheeseController>().SetCurrentCheese();
        Player.TapPizza(pizza);
        Assert.Equal("Mozzarella", GameMenager.instance.pizza.cheeses.Single().name);
        // Going back from cheeses keeps the 20 Ham pieces drawn but discards every cheese.
        c.back();
        Engine.Frame();
        Assert.True(c.toppingsPanel.active);
        Assert.Equal(20, c.pizza.transform.childCount);
        Assert.Equal(20, GameMenager.instance.pizza.toppings.Count);
        Assert.Empty(GameMenager.instance.pizza.cheeses);

        // Child 21 is the second Salami, since Ham fills 0 to 19, and its size comes from this 40
        // by 24 sprite.
        Topping("Salami").OnPizzaSprite = GameData.Blank(40, 24);
        c.scrollMeat.transform.GetChild(1).GetComponent<ToppingChooseFromMenuBtn>().TakeThisTopping();
        Player.TapPizza(pizza, 10, 10);
        Player.TapPizza(pizza, -10, 10);
        Assert.Equal(new Vector2(100, 48), c.pizza.transform.GetChild(21).GetComponent<RectTransform>().sizeDelta);
        // After baking and back, the cheese panel shows, and all 22 pieces are drawn again with
        // the same size.
        c = ToBakingAndBack();
        Assert.True(c.cheesesPanel.active);
        Assert.Equal(22, c.pizza.transform.childCount);
        Assert.Equal(new Vector2(100, 48), c.pizza.transform.GetChild(21).GetComponent<RectTransform>().sizeDelta);
    }

    [Fact]
    public void Baking_blinks_the_heaters_needs_a_timer_of_six_then_bakes_and_seasonings_are_placed()
    {
        PlayTo("BakeAndSeasonings");
        var c = C<Baking_Seasoning_SceneController>();
        c.Heaters();
        // The heaters button stays locked while they blink: image 1 is on at 0.55 s and off at
        // 1.05 s, and the button works again by 2.15 s.
        Assert.False(c.heatersBtn.GetComponent<Button>().interactable);
        Engine.Run(0.55f);
        Assert.True(c.heatersImages[1].gameObject.active);
        Engine.Run(0.5f);
        Assert.False(c.heatersImages[1].gameObject.active);
        Engine.Run(1.1f);
        Assert.True(c.heatersBtn.GetComponent<Button>().interactable);

        // Five presses leave the timer too short, so startTime refuses; four more make nine, which
        // the timer labels call hard baked.
        for (int i = 0; i < 5; i++) c.changeTime();
        c.startTime();
        Assert.False(c.timeStarted);
        for (int i = 0; i < 4; i++) c.changeTime();
        c.startTime();
        // Part way through, the bake stands at 小火, and it has reached 猛火 by the time the forward
        // button appears.
        Engine.Run(8.5f);
        Assert.Equal(BakedOption.小火, GameMenager.instance.pizza.bakedOption);
        Assert.True(Engine.RunUntil(() => c.forwardBtnBakePanel.active, 5));
        Assert.Equal(BakedOption.猛火, GameMenager.instance.pizza.bakedOption);

        c.ChangeToSeasonsPanel();
        var oregano = GameObject.Find("SeasoningContent").transform.GetChild(0).GetComponent<SeasoningsController>();
        oregano.setCurrentSeasoning();
        Player.TapPizza(Game.Under("Canvas/panelSeasoning/PizzaArea"));
        Assert.Equal("Oregano", GameMenager.instance.pizza.seasoning.Single().name);
        c.NextScene();
        Assert.True(Game.RunUntilScene("checkOrderAndDeliverPizza", 1));
    }

    [Fact]
    public void Delivery_makes_the_customer_happy_with_the_ordered_pizza_and_unhappy_with_another_dough()
    {
        Start(0);
        Assert.True(Player.PlayOneOrder());
        Assert.Equal("MainScene", Game.Scene);
        Assert.True(C<MainSceneController>().phonepart1.GetComponent<Animator>().GetBool("ringing"));

        Player.AnswerPhone();
        Player.TakeOrder();
        var order = GameMenager.instance.orderedPizza;
        // This pizza has the ordered shape but testa[1] as dough, unlike this order, so Deliver
        // reports false and the customer says an unhappy line.
        Player.MakeDough(new Pizza { dough = Game.Data.doughs.testa[1], shape = order.shape });
        Player.MakeSauce();
        Player.PaintSauce(true);
        Player.PutToppingsAndCheeses(order);
        Player.BakeAndSeason(order);
        Assert.False(Player.Deliver());
        var c = C<DeliverSceneController>();
        var reactions = c.Character.GetComponent<CharController>();
        Assert.Contains(c.dialogCloud.transform.GetChild(1).GetComponent<Text>().text, reactions.reactionsUnhappytxt);
        // 60 to 140 of 200 draws brackets 100, an even chance of index 1, for both the happy and
        // the unhappy lists.
        Assert.InRange(Enumerable.Range(0, 200).Count(_ => reactions.randomFromHappyList() == reactions.reactionsHappy[1]), 60, 140);
        Assert.InRange(Enumerable.Range(0, 200).Count(_ => reactions.randomFromUnHappyList() == reactions.reactionsUnhappy[1]), 60, 140);
    }

    [Fact]
    public void A_locked_topping_is_unlocked_by_the_video_and_stays_unlocked_after_a_restart()
    {
        PlayTo("CheesesAndToppings", 1);
        var c = C<CheeseToppingSceneController>();
        // Category button 2 opens the sea list, where child 1 is Tuna and its child 0 is the lock.
        c.categoryBtnsToppings.transform.GetChild(2).GetComponent<ToppingCategoryBtn>().ChangeCategory();
        Engine.Frame();
        var tuna = c.scrollSea.transform.GetChild(1);
        Assert.True(tuna.GetChild(0).gameObject.active);
        tuna.GetComponent<ToppingChooseFromMenuBtn>().TakeThisTopping();
        Assert.True(c.PopUpVideo.active);
        Assert.Null(c.currentTopping);
        Player.WatchVideo(c.PopUpVideo);
        Assert.False(tuna.GetChild(0).gameObject.active);
        tuna.GetComponent<ToppingChooseFromMenuBtn>().TakeThisTopping();
        Assert.Equal("Tuna", c.currentTopping.name);
        Assert.Contains("Tuna", PlayerPrefs.GetString("toppingsUnlocked"));

        // After the restart, freshly created data still has Tuna's video_unlocked true, while the
        // game's data, rebuilt from the saved string, has it false.
        Player.StartGame();
        Assert.True(GameData.Create().toppings.toppingsCatgegories[2].toppings[1].video_unlocked);
        Assert.False(Topping("Tuna").video_unlocked);
    }

    [Fact]
    public void The_recipe_book_shows_the_ordered_pizza_and_opens_and_closes()
    {
        PlayTo("MakeDough", 2);
        var book = Game.Under("Canvas/OrderBook");
        // Show toggles the book: a second call hides it, and Hide closes it after a third.
        book.GetComponent<OrderBook>().Show();
        Engine.Frame();
        Assert.True(book.active);
        string text = book.GetComponent<OrderBook>().bookText.text;
        foreach (var part in new[] { "Classic", "Heart", "没有酱汁", "奶酪: Cheddar", "小火", "Pepper, Oregano" }) Assert.Contains(part, text);
        book.GetComponent<OrderBook>().Show();
        Assert.False(book.active);
        book.GetComponent<OrderBook>().Show();
        book.GetComponent<OrderBook>().Hide();
        Assert.False(book.active);
    }

    [Fact]
    public void The_home_button_goes_back_to_the_main_menu_as_on_a_first_visit()
    {
        PlayTo("MakeDough");
        Game.Under("Canvas/homeBtn").GetComponent<HomeBtn>().GoToMainScene();
        Assert.True(Game.RunUntilScene("MainScene", 1));
        // After two seconds the menu stands where a first visit leaves it, and the phone hint
        // again shows 3.2 s after Play.
        Engine.Run(2);
        var main = C<MainSceneController>();
        Assert.Equal(0, main.playBtn.transform.position.y, 1);
        main.BtnPlay();
        Engine.Run(3.2f);
        Assert.True(main.tutorialForPhone.active);
    }

    [Fact]
    public void The_sound_button_turns_sound_music_clicks_and_ringing_off_and_on()
    {
        Start();
        var main = C<MainSceneController>();
        main.BtnPlay();
        Engine.Run(2.1f);
        var ringing = main.phonepart1.GetComponent<AudioSource>();
        var click = SoundManager.Instance.buttonClick;
        // Each press stops and restarts the ringing and replays the click, so the asserts see what
        // the new setting lets start rather than what was already playing.
        void PressSound()
        {
            main.soundBtn.GetComponent<SoundSettings>().ChangeSound();
            main.stopRingingPhone();
            main.startRingingPhone();
            click.Stop();
            SoundManager.Instance.Play_ButtonClick();
        }

        PressSound();
        Assert.Equal(0, SoundManager.soundOn);
        Assert.True(main.soundBtn.GetComponent<SoundSettings>().soundOff.active);
        Assert.True(SoundManager.Instance.menuMusic.mute);
        Assert.False(ringing.enabled);
        Assert.False(click.isPlaying);
        PressSound();
        Assert.Equal(1, SoundManager.soundOn);
        Assert.False(main.soundBtn.GetComponent<SoundSettings>().soundOff.active);
        Assert.False(SoundManager.Instance.menuMusic.mute);
        Assert.True(ringing.enabled);
        Assert.True(click.isPlaying);
    }

    [Fact]
    public void Hints_show_after_the_idle_wait_on_a_first_visit_stop_when_the_player_acts_and_stay_off_later()
    {
        PlayTo("CheesesAndToppings");
        var c = C<CheeseToppingSceneController>();
        var toppingHint = c.TutorialTopping.GetComponent<Animator>();
        // 7.5 s of idling starts the topping hint; 2.5 s later its animator is off, and another
        // 7.5 s idle turns it on again.
        Engine.Run(7.5f);
        Assert.Equal("action", toppingHint.state);
        Engine.Run(2.5f);
        Assert.False(toppingHint.enabled);
        Engine.Run(7.5f);
        Assert.True(toppingHint.enabled);
        c.forward();
        // A cheese is chosen and placed at once, so 8 s of idling must not start the cheese hint.
        c.cheesesOnTable[0].GetComponent<CheeseController>().SetCurrentCheese();
        Player.TapPizza(Game.Under("Canvas/PizzaArea"));
        Engine.Run(8);
        Assert.NotEqual("action", c.TutorialCheeses.GetComponent<Animator>().state);

        // On the return from baking, tutorialsEnabled is false and the cheese hint stays off even
        // after 8 s.
        c = ToBakingAndBack();
        Engine.Run(8);
        Assert.False(c.tutorialsEnabled);
        Assert.NotEqual("action", c.TutorialCheeses.GetComponent<Animator>().state);
    }

    [Fact]
    public void The_android_bridge_gets_the_ad_banner_exit_quit_and_buy_calls_and_sets_the_switch()
    {
        Start();
        // Calls is cleared so that only the calls below are compared, in order; each UI method
        // records one call, with ShowAdZS recording exitGame(2).
        AndroidJavaObject.Calls.Clear();
        var ui = UIData._Instance;
        ui.ShowAd("show");
        ui.ShowAdBN();
        ui.hideAdBN();
        ui.ShowAdZS();
        ui.QuitGame();
        ui.UnityStar();
        ui.buyshow("removeads");
        Assert.Equal(new[] { "showAdInGame(show)", "showBannerInGame()", "hideBannerInGame()", "exitGame(2)", "QuitGame()", "JavaStar()", "startbuy(removeads)" }, AndroidJavaObject.Calls);
        // SwitchPay reads the string as a number into Switch.
        ui.SwitchPay("3");
        Assert.Equal(3, ui.Switch);
    }
}
