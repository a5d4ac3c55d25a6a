using System;
using UnityEngine;

namespace PizzaExample
{
    /// <summary>Starts the game at Intro and has the scripted player play one order through.</summary>
    public static class Program
    {
        public static int Main()
        {
            Player.StartGame();
            bool happy = Player.PlayOneOrder();
            foreach (var e in Engine.Exceptions) Console.WriteLine("Exception in the game: " + e);
            Console.WriteLine(happy && Engine.Exceptions.Count == 0 ? "The customer got the pizza that was ordered." : "The order went wrong.");
            return happy && Engine.Exceptions.Count == 0 ? 0 : 1;
        }
    }
}
