// Stand-in for NGUI's UIAtlas: an atlas known by its name, holding the names of its sprites.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<string> spriteNames = new List<string>();
}
