using UnityEngine;
using UnityEngine.SceneManagement;

namespace PizzaExample
{
    /// <summary>Starts the game as a new process of the app would, at the Intro scene.</summary>
    public static class Game
    {
        public static GameData Data;

        public static void Boot()
        {
            Engine.Reset();
            GlobalVariables.mainSceneToBeLoaded = GlobalVariables.mainsceneloaded = GlobalVariables.takeAnotherOrder = false;
            SoundManager.soundOn = SoundManager.musicOn = 1;
            Data = GameData.Create();
            Scenes.Register(Data);
            SceneManager.LoadScene("Intro");
            Engine.Frame();
        }

        public static string Scene => SceneManager.GetActiveScene().name;
        public static T Controller<T>() => Camera.main.GetComponent<T>();

        public static bool RunUntilScene(string name, float seconds = 10) => Engine.RunUntil(() => Scene == name, seconds);

        /// <summary>The object at the path, looked up from an active root through children active or not.</summary>
        public static GameObject Under(string path)
        {
            var names = path.Split('/');
            var go = GameObject.Find(names[0]);
            for (int i = 1; i < names.Length && go != null; i++)
            {
                GameObject next = null;
                foreach (Transform child in go.transform) if (child.gameObject.name == names[i]) next = child.gameObject;
                go = next;
            }
            return go;
        }

        /// <summary>What a forward button that the scripts leave to the scene does: play the transition.</summary>
        public static void Transition() => GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionShow");
    }
}
