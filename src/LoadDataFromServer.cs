/*
 * Turns one saved farm string back into scene state. AnalyzeData cuts the string into numbered
 * sections and, for each one, points a shared cursor (values and index) at that section's
 * comma-separated values before calling the matching Load method. Each Load method pulls values
 * through Next and its typed wrappers strictly in order, walking the objects under Save's roots by
 * child order, so the count and order of values must match the scene. Unknown section numbers are
 * skipped, and a repeated one is applied again. A bad value or a short section throws partway,
 * leaving earlier fields applied.
 */
using UnityEngine;
using System;

/// <summary>
/// Puts a farm written by Save.CreateData back on the scene: each section onto the objects and fields
/// that Save read it from, in the order that Save wrote it.
/// </summary>
public class LoadDataFromServer : Singleton<LoadDataFromServer> {

	public UILabel namePlayer;
	
	/// <summary>
	/// Cursor shared by Next and every Load method; AnalyzeData resets index to 0 for each section.
	/// </summary>
	Save save;
	string[] values;
	int index;
	
	public void AnalyzeData (string data) {
		save = Singleton<Save>.Instance;
		// Sections are "number$value,value,...," joined by '@'.
		foreach (string section in data.Split ('@')) {
			// A section with no '$', including the one an empty data string yields, has no part[1]
			// and throws here.
			string[] part = section.Split ('$');
			// The trailing comma leaves a final empty value, which LoadPath relies on to end the
			// last plot's list.
			values = part[1].Split (',');
			index = 0;
			switch (part[0]) {
				case "0":
					LoadCar ();
					break;
				case "1":
					LoadGame ();
					break;
				case "2":
					LoadPath ();
					break;
				case "3":
					LoadBarn ();
					break;
				case "4":
					LoadMachines ();
					break;
				case "5":
					LoadObjectHavoc ();
					break;
				case "6":
					LoadFuitTree ();
					break;
				case "7":
					LoadTrangTri ();
					break;
				default:
					break;
			}
		}
	}
	
	public void SetNamePlayer (int index) {
		// index counts into the names that LoadNameView.Start downloaded; before that runs, or
		// past the end of the list, this throws.
		namePlayer.text = Singleton<LoadNameView>.Instance.names[index];
	}
	
	/// <summary>
	/// Reads the current value and then advances; reading past the section's last value throws
	/// IndexOutOfRangeException.
	/// </summary>
	string Next () {
		return values[index++];
	}
	
	int NextInt () {
		return int.Parse (Next ());
	}
	
	bool NextBool () {
		return bool.Parse (Next ());
	}
	
	/// <summary>
	/// Parsed with the current culture's format, so a date written under another culture may not
	/// parse.
	/// </summary>
	DateTime NextDate () {
		return DateTime.Parse (Next ());
	}
	
	/// <summary>
	/// Consumes two values, x then y, and keeps the existing z.
	/// </summary>
	void NextPosition (Transform target) {
		target.localPosition = new Vector3 (float.Parse (Next ()), float.Parse (Next ()), target.localPosition.z);
	}
	
	void LoadCar () {
		Car car = save.car.GetComponent<Car> ();
		car.state = NextBool ();
		car.goldVend = NextInt ();
		car.experience = NextInt ();
	}
	
	/// <summary>
	/// Section 1 holds 104 values: 4 for GameManager, 42 for the shop, then 37 goods plus
	/// totalStorage, totalBreed and stateStorage for BreedManager, then 16 counts, a flag and
	/// totalFood for CropManager.
	/// </summary>
	void LoadGame () {
		GameManager game = Singleton<GameManager>.Instance;
		BuyItemManager buy = Singleton<BuyItemManager>.Instance;
		BreedManager breed = Singleton<BreedManager>.Instance;
		CropManager crop = Singleton<CropManager>.Instance;
		game.level = NextInt ();
		game.gold = NextInt ();
		game.ruby = NextInt ();
		game.experience = NextInt ();
		// The six shop arrays are read interleaved by kind rather than array by array: values 4 to
		// 9 fill index 0 of each array, values 10 to 15 fill index 1, and so on up to value 45.
		for (int i = 0; i < 7; i++) {
			buy.arrayMaxShopChuong[i] = NextInt ();
			buy.arrayMaxShopAnimal[i] = NextInt ();
			buy.arrayMaxShopMayMoc[i] = NextInt ();
			buy.arrayNumberShopChuong[i] = NextInt ();
			buy.arrayNumberShopAnimal[i] = NextInt ();
			buy.arrayNumberShopMayMoc[i] = NextInt ();
		}
		breed.suabo = NextInt ();
		breed.trungga = NextInt ();
		breed.thitlon = NextInt ();
		breed.suade = NextInt ();
		breed.thittho = NextInt ();
		breed.longcuu = NextInt ();
		breed.taga = NextInt ();
		breed.tabo = NextInt ();
		breed.talon = NextInt ();
		breed.tade = NextInt ();
		breed.tatho = NextInt ();
		breed.tacuu = NextInt ();
		breed.molasses = NextInt ();
		breed.whitesugar = NextInt ();
		breed.brownsugar = NextInt ();
		breed.cream = NextInt ();
		breed.cheese = NextInt ();
		breed.butter = NextInt ();
		breed.bread = NextInt ();
		breed.wafers = NextInt ();
		breed.biscuit = NextInt ();
		breed.smack = NextInt ();
		breed.beanie = NextInt ();
		breed.sweater = NextInt ();
		breed.cake1 = NextInt ();
		breed.cake2 = NextInt ();
		breed.cake3 = NextInt ();
		breed.popcorn1 = NextInt ();
		breed.popcorn2 = NextInt ();
		breed.cua = NextInt ();
		breed.riu = NextInt ();
		breed.phaonho = NextInt ();
		breed.phaoto = NextInt ();
		breed.xeng = NextInt ();
		breed.vandai = NextInt ();
		breed.bangkeo = NextInt ();
		breed.dinhoc = NextInt ();
		breed.totalStorage = NextInt ();
		breed.totalBreed = NextInt ();
		breed.stateStorage = NextBool ();
		// The counts come in this order, which differs from the silo slots' order: numberCaCao and
		// numberCaPhe come before numberPhucBon and numberManXoi.
		crop.numberLuaMi = NextInt ();
		crop.numberCaRot = NextInt ();
		crop.numberNgo = NextInt ();
		crop.numberMia = NextInt ();
		crop.numberDauTuong = NextInt ();
		crop.numberOaiHuong = NextInt ();
		crop.numberTao = NextInt ();
		crop.numberAnhDao = NextInt ();
		crop.numberCaCao = NextInt ();
		crop.numberCaPhe = NextInt ();
		crop.numberPhucBon = NextInt ();
		crop.numberManXoi = NextInt ();
		crop.numberBulong = NextInt ();
		crop.numberNail = NextInt ();
		crop.numberSmallWooden = NextInt ();
		crop.numberStoreFood = NextInt ();
		crop.stateStoreFood = NextBool ();
		crop.totalFood = NextInt ();
	}
	
	/// <summary>
	/// Per plot, in child order, the values are x, y, active, state and statePlant, followed by the
	/// list of names.
	/// </summary>
	void LoadPath () {
		for (int i = 0; i < save.path.transform.childCount; i++) {
			Transform plot = save.path.transform.GetChild (i);
			NextPosition (plot);
			plot.gameObject.SetActive (NextBool ());
			plot.GetComponent<Dat> ().state = NextBool ();
			plot.GetComponent<Dat> ().statePlant = NextBool ();
			// Then the name of each child that was on; a crop's is followed by its start time.
			foreach (Transform child in plot) {
				// Every child is hidden first, so any child that the list omits stays hidden.
				child.gameObject.SetActive (false);
			}
			// The loop peeks at values[index] and advances only on a match, so the first value
			// that names no child ends the list without being consumed. That value is the next
			// plot's x, or the final empty value for the last plot. For example, after
			// 0,0,True,False,True, the values Corn, its start time, then 2 turn Corn on, set its
			// time, and stop at 2, which becomes the next plot's x.
			for (Transform child = Child (plot, values[index]); child != null; child = Child (plot, values[index])) {
				index ++;
				child.gameObject.SetActive (true);
				FoodPlant food = child.GetComponent<FoodPlant> ();
				if (food != null) {
					food.timeStart = NextDate ();
				}
			}
		}
	}
	
	/// <summary>
	/// Matches names exactly and case-sensitively, among direct children only; returns null when
	/// none matches.
	/// </summary>
	Transform Child (Transform parent, string name) {
		foreach (Transform child in parent) {
			if (child.name == name) {
				return child;
			}
		}
		return null;
	}
	
	/// <summary>
	/// A hidden barn consumes only its flag, with no position. A shown barn reads x, y and isState,
	/// then, for each animal, a flag and, if that flag is on, state, start time and total time. The
	/// scene's Coop with both chickens on takes 1 + 3 + 2 × 4 = 12 values.
	/// </summary>
	void LoadBarn () {
		for (int i = 0; i < save.barn.transform.childCount; i++) {
			GameObject barns = save.barn.transform.GetChild (i).gameObject;
			barns.SetActive (NextBool ());
			if (barns.activeSelf) {
				NextPosition (barns.transform);
				barns.GetComponent<Barns> ().isState = NextBool ();
				// The barn's last child is not an animal.
				for (int j = 0; j < barns.transform.childCount - 1; j++) {
					GameObject animals = barns.transform.GetChild (j).gameObject;
					animals.SetActive (NextBool ());
					if (animals.activeSelf) {
						Animals animal = animals.GetComponent<Animals> ();
						// Enum.Parse takes a member name such as Hungry, or its number, and is
						// case-sensitive; an unknown name throws.
						animal.stateEnum = (StateAnimal)Enum.Parse (typeof(StateAnimal), Next ());
						animal.timeStart = NextDate ();
						animal.totalTime = NextInt ();
					}
				}
			}
		}
	}
	
	void LoadMachines () {
		for (int i = 0; i < save.machines.transform.childCount; i++) {
			GameObject mac = save.machines.transform.GetChild (i).gameObject;
			// Unlike a barn, a machine's position is read whether it is shown or not, so a hidden
			// machine still takes three values, while a shown one takes 3 + 5 + 5 × 3 = 23.
			mac.SetActive (NextBool ());
			NextPosition (mac.transform);
			if (mac.activeSelf) {
				Machines machine = mac.GetComponent<Machines> ();
				machine.numberOStart = NextInt ();
				machine.isState = NextBool ();
				machine.timeStart = NextDate ();
				machine.prossed = NextInt ();
				machine.count = NextInt ();
				// Five slots, matching the five-element arrays that Machines creates; each slot
				// reads a name, a time and a name.
				for (int j = 0; j < 5; j++) {
					machine.processFodd[j] = Next ();
					machine.timeFood[j] = NextInt ();
					machine.completedFood[j] = Next ();
				}
			}
		}
	}
	
	void LoadObjectHavoc () {
		// One flag per child and nothing else.
		foreach (Transform ob in save.objecthavoc.transform) {
			ob.gameObject.SetActive (NextBool ());
		}
	}
	
	void LoadFuitTree () {
		foreach (Transform fruit in save.fruittree.transform) {
			fruit.gameObject.SetActive (NextBool ());
			// Position is read even for a hidden tree, but its start time only when the tree is
			// shown.
			NextPosition (fruit);
			if (fruit.gameObject.activeSelf) {
				// isStart keeps Start from overwriting the loaded start time.
				fruit.GetComponent<FruitTrees> ().timeStart = NextDate ();
				fruit.GetComponent<FruitTrees> ().isStart = true;
			}
		}
	}
	
	void LoadTrangTri () {
		// Active flag, then position, for each child; decorations carry no other data.
		foreach (Transform ttri in save.trangtri.transform) {
			ttri.gameObject.SetActive (NextBool ());
			NextPosition (ttri);
		}
	}
}
