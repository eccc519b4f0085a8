using UnityEngine;

/// <summary>
/// The player's level, gold, gems and experience.
/// </summary>
public class GameManager : Singleton<GameManager> {

	public int level;
	public int gold;
	public int ruby;
	public int experience;
	public int hasExperienced;
	
	/// <summary>
	/// One harvest gives what CropManager stores for it: 2 for a field crop, 5 for a tree.
	/// </summary>
	public void CreatExperience (string name) {
		switch (name) {
			case "Wheat":
			case "Carrot":
			case "Corn":
			case "Sugarcane":
			case "Soybean":
			case "Lavender":
				experience += 2;
				break;
			case "AppleTree":
			case "RaspbenyTree":
			case "BlacbenyTree":
			case "CocoaTree":
			case "CoffeeTree":
				experience += 5;
				break;
			default:
				break;
		}
		if (experience >= hasExperienced) {
			level ++;
			experience -= hasExperienced;
		}
	}
}
