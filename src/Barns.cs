/*
 * Data only: one flag, which LoadDataFromServer.LoadBarn sets from a saved farm.
 */
using UnityEngine;

public class Barns : MonoBehaviour {

	public bool isState;
}
