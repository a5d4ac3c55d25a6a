/*
 * One checkpoint on the salt or pepper circle. PassedColl counts a touch only if this checkpoint
 * is armed, its parent's ingredient index matches the scene's current one and the shaker is in
 * place. It then hides itself, re-enables the mill script and has the parent arm the next
 * checkpoint.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaltPepperCollider : MonoBehaviour
{
    public bool collBehindPassed;
    public int index;
    Image image;
    SaltAndPepperController sapc;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        sapc = transform.parent.gameObject.GetComponent<SaltAndPepperController>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseEnter()
    {
    }

    public void PassedColl()
    {
        if (collBehindPassed && transform.parent.GetComponent<IngridientDragController>().index == Camera.main.GetComponent<SauceSceneCotroller>().indexOfIngridient && sapc.onRightPlaceForUse)
        {
            collBehindPassed = false;
			GetComponent<Image>().enabled = false;
			sapc.mill.GetComponent<MillLunch>().enabled = true;
			sapc.changeIndexForNext();
        }
    }
}
