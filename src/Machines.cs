/*
 * Data only; LoadDataFromServer.LoadMachines fills it, indexing its three five-element arrays from
 * 0 to 4.
 */
using UnityEngine;

public class Machines : MonoBehaviour {

	public int numberOStart;
	public bool isState;
	public System.DateTime timeStart;
	public int prossed;
	public int count;
	public string[] processFodd = { "", "", "", "", "" };
	public int[] timeFood = new int[5];
	public string[] completedFood = { "", "", "", "", "" };
}
