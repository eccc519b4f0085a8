// Stand-in for NGUI's UILabel: the text and colour that a label shows.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color;
}
