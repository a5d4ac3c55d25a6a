using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Drives a customer's happy or unhappy animation and picks a random reaction sprite with its
/// matching text.
/// </summary>
public class CharController : MonoBehaviour
{
    Animator animator;
    bool happy = true;
    public List<Sprite> reactionsHappy;
    public List<Sprite> reactionsUnhappy;
    public List<string> reactionsHappytxt;
    public List<string> reactionsUnhappytxt;
    /// <summary>
    /// Shared by the sprite pickers and the text getters, so a text getter must be called after the
    /// matching picker.
    /// </summary>
    int index;

    // Start is called before the first frame update
    void Start()
    {
        animator =this.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    //MAKES CHARACTER SMILE OR UNHAPPY DEPENDINNG OF REACTION
    public void  UnhappyReaction() {
        animator.SetBool("happy", false);
      
    }
    public void HappyReaction()
    {
        animator.SetBool("happy", true);

    }
    //RETURN RANDOM REACTION TXT OR ICO
    public Sprite randomFromHappyList() {
        // Worked example: with 5 sprites r starts in 0..59; any value above 4 is taken modulo 5,
        // so each of 0..4 comes from twelve values. With 1 sprite, r is 0..11 and ends as 0.
        int r = new System.Random().Next(0,12*reactionsHappy.Count);
        if (r > (reactionsHappy.Count-1) )
        {
            r = r % reactionsHappy.Count;
        }
        // Stored so FromHappyListTxt returns the line paired with this sprite.
        index = r;
        return reactionsHappy[r];
    }
    public Sprite randomFromUnHappyList()
    {
        int r = new System.Random().Next(0, 12 * reactionsUnhappy.Count);
        if (r > reactionsUnhappy.Count-1)
        {
            r = r % reactionsUnhappy.Count;
        }
        index = r;
        return reactionsUnhappy[r];
    }
    //RETURN TXT
    public string FromHappyListTxt()
    {
        // The text list must be at least as long as the sprite list, since the index comes from
        // it.
        return reactionsHappytxt[index];
    }
    public string FromUnHappyTxt()
    {
        return reactionsUnhappytxt[index];
    }
}
