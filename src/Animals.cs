/*
 * Data only: LoadDataFromServer.LoadBarn fills these three fields from a saved farm.
 */
using UnityEngine;

public enum StateAnimal {
	Hungry,
	Eating,
	Ready,
}

public class Animals : MonoBehaviour {

	public StateAnimal stateEnum;
	public System.DateTime timeStart;
	public int totalTime;
}
