using System;
using PizzaExample;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game quietly through the example, and fails a test whose scripts threw.</summary>
public abstract class TestGame : IDisposable
{
    static readonly string[] Steps = { "MakeDough", "MakeSauce", "PaintWithSauce", "CheesesAndToppings", "BakeAndSeasonings", "checkOrderAndDeliverPizza" };

    protected TestGame()
    {
        Debug.unityLogger.logEnabled = false;
        Player.Say = _ => { };
        PlayerPrefs.DeleteAll();
    }

    public void Dispose() => Assert.Empty(Engine.Exceptions);

    protected static T C<T>() => Game.Controller<T>();

    /// <summary>Starts at the main menu; with an order index the phone brings only that order.</summary>
    protected static void Start(int order = -1)
    {
        Player.StartGame();
        if (order < 0) return;
        var keep = Game.Data.orders.orders[order];
        Game.Data.orders.orders.Clear();
        Game.Data.orders.orders.Add(keep);
    }

    /// <summary>Plays the given order up to the given scene; orders: 0 plain, 1 with locked items, 2 without sauce.</summary>
    protected static Pizza PlayTo(string scene, int order = 0)
    {
        Start(order);
        Player.AnswerPhone();
        Player.TakeOrder();
        var ordered = GameMenager.instance.orderedPizza;
        Action[] steps =
        {
            () => Player.MakeDough(ordered), Player.MakeSauce, () => Player.PaintSauce(ordered.putSauceOnPizza),
            () => Player.PutToppingsAndCheeses(ordered), () => Player.BakeAndSeason(ordered)
        };
        for (int i = 0; Steps[i] != scene; i++) steps[i]();
        Assert.Equal(scene, Game.Scene);
        return ordered;
    }
}
