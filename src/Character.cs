/*
 * Serializable set of face sprites: happy and unhappy mouth lists, eye, eye shape and eyebrow.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class Character
{
    public List<Sprite> mouthsHappy;
    public List<Sprite> mouthsUnhappy;
    public Sprite eye;
    public Sprite eyeShape;
    public Sprite eyebrow;
}
