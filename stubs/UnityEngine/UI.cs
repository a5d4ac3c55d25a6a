// Stand-in for the Unity engine (headless, nothing is drawn): the UI components and event-system interfaces.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public bool preserveAspect;
        public Type type;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        float current;
        /// <summary>
        /// Clamped to a fixed 0 to 1 and raises no event, whereas Unity clamps to minValue and
        /// maxValue (by default the same) and fires onValueChanged.
        /// </summary>
        public float value { get => current; set => current = Mathf.Clamp01(value); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

    /// <summary>The host makes one after setting the pointer.</summary>
    public class PointerEventData
    {
        public Vector2 position = Input.mousePosition;
    }
}

namespace UnityEngine.Serialization
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class FormerlySerializedAsAttribute : System.Attribute
    {
        /// <summary>
        /// The old name is dropped, whereas Unity keeps it in the oldName property.
        /// </summary>
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>Loads take effect at the end of the frame; the scenes are the ones the host put in the build list.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() =>
            new Scene { name = Engine.activeScene < 0 ? "" : Engine.buildList[Engine.activeScene].name, buildIndex = Engine.activeScene };
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        public static void LoadScene(string sceneName) => LoadScene(Engine.buildList.FindIndex(s => s.name == sceneName));
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadScene(sceneName);
    }
}
