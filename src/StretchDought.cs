/*
 * Drives dough stretching. ChooseShape stores the chosen shape in the shared pizza state and
 * enables the forward button. Repeated Stretch calls advance a slider and cross-fade the
 * unstretched dough into the stretched one, until the rolling pin is sent back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class StretchDought : MonoBehaviour
{
    public GameObject Dough;
    public GameObject DoughBeforeStretch;
    public GameObject rollingPin;
    public Slider slider;
    public GameObject forwardBtn;
    public Sprite doughImage;
    public Sprite doughImageBeforeStretch;
    public List<Sprite> Shapes;
    public List<Sprite> ShapeMasks;
    public Image maskForShape;
    public GameObject Tutorial;
    public GameObject ScrollShapes;
    void Start()
    {
        
    }
    void Update()
    {

    }
    /// <summary>
    /// Each call adds 0.005, so about 200 calls fill the slider. Below 0.4 (the first 80 calls),
    /// the stretched image gains 0.01 alpha per call and the unstretched one loses 0.005. After
    /// that the unstretched image fades at 0.02 per call, the stretched sprite is applied, and the
    /// dough grows by 0.002 per call.
    /// </summary>
    public void Stretch()
    { 
        if (slider.value<1)
        {
            slider.value += 0.005f;
            Color c = Dough.GetComponent<Image>().color;
            Color c1 = DoughBeforeStretch.GetComponent<Image>().color;
            if (slider.value<0.4f)
            {
                Dough.GetComponent<Image>().color = new Color(c.r, c.g, c.b, c.a+0.01f);
                DoughBeforeStretch.GetComponent<Image>().color = new Color(c1.r, c1.g, c1.b, c1.a - 0.005f);
            }
            else {
                Dough.GetComponent<Image>().color = new Color(c.r, c.g, c.b, c.a + 0.01f);
                DoughBeforeStretch.GetComponent<Image>().color = new Color(c1.r, c1.g, c1.b, c1.a - 0.02f);
                Dough.GetComponent<Image>().sprite = Camera.main.GetComponent<DoughSceneController>().choosenDough.StetchDough;
                Dough.transform.localScale = new Vector2(Dough.transform.localScale.x+0.002f, Dough.transform.localScale.y+0.002f);
            }
        }
        else {
            rollingPin.GetComponent<RollingPinController>().endDragingAndBackToStartPositionAndDisable();
            slider.gameObject.active = false;
            Tutorial.active = false;
        }
    }
    /// <summary>
    /// Both the mask image and its first child get the dough sprite s, which also becomes
    /// GameMenager.ShapeMask. The mask argument goes to GameMenager.mask, and both dough images
    /// take the pizza's dough colour.
    /// </summary>
    public void ChooseShape(Sprite s, Shapes Shape, Sprite mask) {
        maskForShape.sprite = s;
        maskForShape.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = s;
        DoughBeforeStretch.GetComponent<Image>().color = GameMenager.instance.pizza.dough.color;
        Dough.GetComponent<Image>().color = GameMenager.instance.pizza.dough.color;
        GameMenager.instance.pizza.shape = Shape;
        GameMenager.instance.ShapeMask = s;
        GameMenager.instance.mask = mask;
        forwardBtn.active = true;
    }
    public void showScrollAndHideRollingPin() {
        rollingPin.active = false;
        ScrollShapes.active = true;
    }
}
