using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Stopwatch = System.Diagnostics.Stopwatch;
using UnityEngine.EventSystems;
using AdvancedMobilePaint;

/// <summary>
/// Runs the sauce painting scene: it sets up the paint surface from the chosen shape mask and
/// stores the painted texture for the next scenes.
/// </summary>
public class PaintSauceSceneController : MonoBehaviour
{
    public GameObject tutorial, drawPicture, picture, pictureParent, picturePaint;
	public PaintDemoController paintController;
    public AdvancedMobilePaint.AdvancedMobilePaint advencedPaint;
    public GameObject CanvasMachine;
    public Sprite s;
    public Texture2D tex, tex2;
    public bool btnPaintPressed;
    public bool tutorialsEnabled = true;
    public GameObject btnSauce;
    Vector3 startPosOfBtn;
    private bool alreadyLoaded;
	// Start is called before the first frame update
	void Start()
    {
        if(!GameMenager.instance.TutorialEnabledOnPaintScene)
        {
			tutorialsEnabled = false;
            tutorial.GetComponent<PaintTutorial>().tuorialInThisSceneEnabled = false;
        }
		// Sauce counts as not applied until painting happens again in this scene.
		GameMenager.instance.pizza.putSauceOnPizza = false;
		GameMenager.instance.indexOfScene = SceneManager.GetActiveScene().buildIndex;
		GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionHide");
		startPosOfBtn = btnSauce.transform.position;

		// On a return visit the saved texture is kept. On a first visit, a clean copy of the shape
		// mask is stored as the fallback texture.
		if (GameMenager.instance.PaintSceneBack)
        {
            alreadyLoaded = true;
			GameMenager.instance.PaintSceneBack = true;
        }
        else if (!GameMenager.instance.PaintSceneBack)
        {
			GameMenager.instance.texturaIfBack = PaintUtils.ConvertSpriteToTexture2D(GameMenager.instance.ShapeMask);
        }

		InitShapeAndDough();
		GameMenager.instance.TutorialEnabledOnPaintScene = false;
	}
	private void Update()
	{
		if (Input.anyKey)
		{
			tutorial.GetComponent<PaintTutorial>().counter = 0;

			tutorial.GetComponent<Image>().enabled = false;
		}
	}

	//funkija koja sluzi za testiranje sceneMake2, sluzi samo za brzi prelaz na sceneMake2
	public void tempFunc()
	{
		SceneManager.LoadScene("CheesesAndToppings");
	}

	//funkija koja sluzi za testiranje sceneMake2, sluzi samo za brzi prelaz na sceneMake2
	public void tempFunc2()
	{
		//poslednja pejnta pre prelaza na drugu scenu
		GameObject CanvasHolder = GameObject.Find("CanvasMachine");
		// Picks which texture to pass on: the painted canvas if sauce was applied, otherwise the
		// saved return texture or the unpainted copy of the mask.
		if (GameMenager.instance.pizza.putSauceOnPizza)
		{
			//automacki se menja texture ako je paint button prehnjen
			GameMenager.instance.textura = CanvasHolder.GetComponent<AdvancedMobilePaint.AdvancedMobilePaint>().tex;
		}
		else
		{
            if (alreadyLoaded)
            {
                GameMenager.instance.textura = GameMenager.instance.texturaIfBack;
            }
            else
            {
				GameMenager.instance.textura = tex;
            }
		}
		// The sprite is built at the drawing area's RectTransform size, so it matches what was
		// shown on screen.
		GameMenager.instance.CreateSpriteFromPaintTexture(drawPicture.GetComponent<RectTransform>().sizeDelta.x, drawPicture.GetComponent<RectTransform>().sizeDelta.y);
		picture.GetComponent<Image>().sprite = GameMenager.instance.sprite;
	}

	//mala funkcija koja postavja sliku na dugme kako bi se gledao 
	//mask i gde sledi pejntanje,
	//radi samo na machine
    void InitShapeAndDough()
    {
		//scena paintanja sosa, tj machine gde se pejnta
		picturePaint.GetComponent<Image>().sprite = GameMenager.instance.ShapeMask;

		// Two separate textures are made from the mask: tex stays unpainted, while tex2 is the
		// surface the painter draws on.
		tex = PaintUtils.ConvertSpriteToTexture2D(GameMenager.instance.ShapeMask);
		tex2 = PaintUtils.ConvertSpriteToTexture2D(GameMenager.instance.ShapeMask);
		paintController.paintSurface = tex2;
		paintController.unreadableTex2D = tex2;
		CanvasMachine.GetComponent<RawImage>().texture = tex2;
		CanvasMachine.transform.parent.gameObject.GetComponent<Image>().sprite = GameMenager.instance.mask;
		CanvasMachine.GetComponent<RawImage>().color = GameMenager.instance.pizza.dough.color;
		CanvasMachine.transform.parent.transform.parent.gameObject.GetComponent<Image>().color = GameMenager.instance.pizza.dough.color;
	}

    public void BtnPaintPressed()
    {
        btnPaintPressed = true;
		btnSauce.GetComponent<Button>().enabled = false;
        Debug.Log("PREESSED");
	}

    public void GoBack()
    {
		SoundManager.Instance.Play_ButtonClick();
		SceneManager.LoadScene("MakeSauce");
    }

	
   
}
