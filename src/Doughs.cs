/*
 * Asset listing dough types; the dough screen builds one button per entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu (fileName = "doughs", menuName = "Doughs", order = 1)]
public class Doughs : ScriptableObject {
	[SerializeField]
	public List<Dough> testa;
}
