using UnityEngine;

/// <summary>
/// A plot of the field; statePlant marks its crop as ripe.
/// </summary>
public class Dat : MonoBehaviour {

	public bool state;
	public bool statePlant;
}
