// Small working replacement for the paint asset, written from the game's callers only.
using UnityEngine;
using UnityEngine.UI;

namespace AdvancedMobilePaint
{
    /// <summary>
    /// Paints into tex: while drawing is enabled and the mouse button is held over this object's
    /// RawImage, every pixel within brushSize of the pointer takes paintColor.
    /// </summary>
    public class AdvancedMobilePaint : MonoBehaviour
    {
        public Texture2D tex;
        public bool drawEnabled;
        public int brushSize = 8;
        public Color paintColor = Color.white;

        void Update()
        {
            if (!drawEnabled || tex == null || !Input.GetMouseButton(0)) return;
            var size = GetComponent<RectTransform>().sizeDelta;
            var local = Input.mousePosition - transform.position;
            // The RawImage is centred on the transform and stretches tex over sizeDelta.
            int px = (int)((local.x / size.x + 0.5f) * tex.width), py = (int)((local.y / size.y + 0.5f) * tex.height);
            if (px < 0 || py < 0 || px >= tex.width || py >= tex.height) return;
            for (int y = System.Math.Max(0, py - brushSize); y <= System.Math.Min(tex.height - 1, py + brushSize); y++)
                for (int x = System.Math.Max(0, px - brushSize); x <= System.Math.Min(tex.width - 1, px + brushSize); x++)
                    if ((x - px) * (x - px) + (y - py) * (y - py) <= brushSize * brushSize) tex.SetPixel(x, y, paintColor);
            tex.Apply();
        }
    }

    public static class PaintUtils
    {
        /// <summary>A new texture holding a copy of the sprite's pixels.</summary>
        public static Texture2D ConvertSpriteToTexture2D(Sprite sprite)
        {
            var rect = sprite.textureRect;
            var copy = new Texture2D((int)rect.width, (int)rect.height);
            for (int y = 0; y < copy.height; y++)
                for (int x = 0; x < copy.width; x++)
                    copy.SetPixel(x, y, sprite.texture.GetPixel((int)rect.x + x, (int)rect.y + y));
            copy.Apply();
            return copy;
        }
    }
}

// The demo controller stands outside the namespace: the game reaches it without a using.
/// <summary>Sets the paint engine up: it draws on paintSurface with the brush given here.</summary>
public class PaintDemoController : MonoBehaviour
{
    public Texture2D paintSurface;
    public Texture2D unreadableTex2D;
    public AdvancedMobilePaint.AdvancedMobilePaint paintEngine;
    public int brushSize = 8;
    public Color paintColor = Color.white;

    public void SetUpVectorBrushType2()
    {
        paintEngine.tex = paintSurface;
        paintEngine.brushSize = brushSize;
        paintEngine.paintColor = paintColor;
        paintEngine.drawEnabled = true;
    }
}

