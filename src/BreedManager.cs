/*
 * Holds only counters and one flag, all public and with no logic of their own. The scene adds it
 * to the Game object. LoadDataFromServer.LoadGame overwrites every field from a saved farm's
 * section 1, in declaration order from suabo to stateStorage.
 */
using UnityEngine;

/// <summary>
/// Stock of the barns' and machines' goods.
/// </summary>
public class BreedManager : Singleton<BreedManager> {

	public int suabo;
	public int trungga;
	public int thitlon;
	public int suade;
	public int thittho;
	public int longcuu;
	public int taga;
	public int tabo;
	public int talon;
	public int tade;
	public int tatho;
	public int tacuu;
	public int molasses;
	public int whitesugar;
	public int brownsugar;
	public int cream;
	public int cheese;
	public int butter;
	public int bread;
	public int wafers;
	public int biscuit;
	public int smack;
	public int beanie;
	public int sweater;
	public int cake1;
	public int cake2;
	public int cake3;
	public int popcorn1;
	public int popcorn2;
	public int cua;
	public int riu;
	public int phaonho;
	public int phaoto;
	public int xeng;
	public int vandai;
	public int bangkeo;
	public int dinhoc;
	public int totalStorage;
	public int totalBreed;
	public bool stateStorage;
}
