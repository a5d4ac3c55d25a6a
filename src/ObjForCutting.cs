/*
 * Holds the data for an object to be cut: a name, an index, an orientation flag and a list of
 * Point pairs. Three public methods each play the "action" state on one of three part animators.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjForCutting : MonoBehaviour
{
    public string name;
    public int index;
    public bool horizontal;
    public List<Point> points = new List<Point>();
    public Animator part1;
    public Animator part2;
    public Animator part3;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void part1Animation()
    {
        part1.Play("action");
    }

    public void part2Animation()
    {
        part2.Play("action");
    }

    public void part3Animation()
    {
        part3.Play("action");
    }
}

/// <summary>
/// Serializable so the entries of the points list can be edited in the Inspector.
/// </summary>
[System.Serializable]
public class Point
{
    public GameObject p1;
    public GameObject p2;
    public bool cutted;
}
