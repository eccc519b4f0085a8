/*
 * Data only; LoadDataFromServer.LoadCar restores its three fields in order.
 */
using UnityEngine;

public class Car : MonoBehaviour {

	public bool state;
	public int goldVend;
	public int experience;
}
