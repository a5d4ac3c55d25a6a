using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Slides a character toward a target point and shows its reaction text.
/// </summary>
public class CharMoveController : MonoBehaviour
{
    public GameObject text;
    Vector3 moveVector;

    /// <summary>
    /// Divides the lerp fraction. Larger values ease the character in more slowly.
    /// </summary>
    public float moveTimeDevideWith;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    //FUNCTION THAT ENABLES CHAR MOVING TO SPECIFIC POSITION
    public void moveCharTOSomePoint(Vector3 vector) {
        moveVector = vector;
        // Started by name, and earlier runs are not stopped, so a second call runs a second loop
        // alongside the first.
        StartCoroutine("moveChar");
    }
    IEnumerator moveChar()
    {
        float moveTime=0;
        while (moveTime < 1)
        {
            // The loop ends once about one second of frame time has passed, whatever the divisor
            // is.
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            // Each step lerps from the current position, so the motion eases out instead of moving
            // at a constant speed.
            transform.position = Vector3.Lerp(transform.position,moveVector,moveTime/ moveTimeDevideWith);
          

        }
        // The eased steps leave it short of the point when the divisor is above one.
        transform.position = moveVector;
      

    }

    public void ReactionOnPizza(string  s) {
        // Only the object named exactly "character" shows text. Other instances ignore the call.
        if (this.gameObject.name == "character")
        {
            Debug.Log("REACTION");
            text.GetComponent<Text>().text = s;
        }
    }
}
