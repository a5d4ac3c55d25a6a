/*
 * Shape button: it shows its menu sprite, and a click passes its dough sprite, shape and mask to
 * the StretchDought under the dough scene's stretching object.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShapeChooseBtn : MonoBehaviour
{
    public Sprite shapeInMenu;
    public Sprite shapeDough;
    public Shapes shape;
    public Sprite shapeMask;
    void Start()
    {
        GetComponent<Image>().sprite = shapeInMenu;
    }
    public void SetShape() {
        Camera.main.GetComponent<DoughSceneController>().doughStretching.transform.GetChild(0).gameObject.GetComponent<StretchDought>().ChooseShape(shapeDough,shape,shapeMask);
    }
    public void playSound() {
        SoundManager.Instance.Play_ButtonClick();
    }
}
