/*
 * Asset holding character objects; returnNext gives the following index and wraps from the last to
 * 0, e.g. i=2 of 3 gives 0.
 */
using UnityEngine;
using System.Collections.Generic;
[CreateAssetMenu(fileName ="characters", menuName ="Characters",order =6)]
public class Characters : ScriptableObject
{
  [SerializeField]
  public List<GameObject> chars;

    public int returnNext(int i) {
        if (i + 1 < chars.Count)
        {
            return i + 1;
        }
        else {
            return 0;
        }
    }
}
