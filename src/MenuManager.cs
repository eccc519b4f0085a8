using UnityEngine;

public class MenuManager : Singleton<MenuManager> {

	public bool isDelete;
	
	/// <summary>
	/// Changes the silo stock of the crop or fruit called name by number; unless isDelete, each unit that leaves pays one gold.
	/// </summary>
	public void Check (string name, int number) {
		CropManager crop = Singleton<CropManager>.Instance;
		switch (name) {
			case "Wheat":
				crop.numberLuaMi = Change (crop.numberLuaMi, number);
				break;
			case "Carrot":
				crop.numberCaRot = Change (crop.numberCaRot, number);
				break;
			case "Corn":
				crop.numberNgo = Change (crop.numberNgo, number);
				break;
			case "Sugarcane":
				crop.numberMia = Change (crop.numberMia, number);
				break;
			case "Soybean":
				crop.numberDauTuong = Change (crop.numberDauTuong, number);
				break;
			case "Lavender":
				crop.numberOaiHuong = Change (crop.numberOaiHuong, number);
				break;
			case "AppleTree":
				crop.numberTao = Change (crop.numberTao, number);
				break;
			case "RaspbenyTree":
				crop.numberAnhDao = Change (crop.numberAnhDao, number);
				break;
			case "BlacbenyTree":
				crop.numberManXoi = Change (crop.numberManXoi, number);
				break;
			case "CocoaTree":
				crop.numberCaCao = Change (crop.numberCaCao, number);
				break;
			case "CoffeeTree":
				crop.numberCaPhe = Change (crop.numberCaPhe, number);
				break;
			default:
				break;
		}
	}
	
	int Change (int stock, int number) {
		// A unit that is not in stock can't leave.
		int left = System.Math.Max (stock + number, 0);
		if (isDelete == false && left < stock) {
			Singleton<GameManager>.Instance.gold += stock - left;
		}
		return left;
	}
}
