/*
 * Checks what a save writes and where it goes. The exit panel's Yes writes the farm to PlayerPrefs
 * and reloads the scene. With a game server running, the save also uploads the farm under the
 * player's name, which then lists it as a friend that can be visited. The name comes from
 * PlayerPrefs, else from the EMAIL variable, else it is made up.
 */
using System;
using UnityEngine;
using Xunit;

public class SaveJobs : FarmTest {

	[Fact]
	public void EscapeShowsTheExitPanelAndYesSaveKeepsTheFarm () {
		// The url names a free port with nothing listening, so this save runs without a server.
		StopServer ();
		// Escape toggles the panel: a second press closes it, and so does No.
		Run ("key Escape");
		Assert.NotNull (Find ("UI/PanelExit"));
		Run ("key Escape");
		Assert.Null (Find ("UI/PanelExit"));
		Run ("key Escape", "click UI/PanelExit/No");
		Assert.Null (Find ("UI/PanelExit"));
		// Held over frames, the key shows the panel once.
		Run ("key Escape 2");
		Assert.NotNull (Find ("UI/PanelExit"));
		Run ("click UI/PanelExit/No");

		Game.gold = 123;
		Singleton<BuyItemManager>.Instance.arrayNumberShopAnimal[2] = 4;
		Singleton<BreedManager>.Instance.cheese = 3;
		Crop.numberLuaMi = 7;
		Find ("Barn/Coop/Chicken0").GetComponent<Animals> ().stateEnum = StateAnimal.Ready;
		Find ("Machines/Bakery").GetComponent<Machines> ().timeFood[4] = 30;
		Find ("Car").GetComponent<Car> ().goldVend = 12;
		GameObject silo = Find ("Silo");
		Run ("key Escape", "click UI/PanelExit/Yes");

		// Level 1 and 20 gems are untouched starting values. The rest are the values set above,
		// each under its own per-object key.
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (123, PlayerPrefs.GetInt ("Gold"));
		Assert.Equal (20, PlayerPrefs.GetInt ("Ruby"));
		Assert.Equal (4, PlayerPrefs.GetInt ("Nanimal2"));
		Assert.Equal (3, PlayerPrefs.GetInt ("cheese"));
		Assert.Equal (7, PlayerPrefs.GetInt ("luami"));
		Assert.Equal ("Carrot", PlayerPrefs.GetString ("Patch1namechild"));
		Assert.Equal (2f, PlayerPrefs.GetFloat ("Patch1posx"));
		Assert.Equal ("Ready", PlayerPrefs.GetString ("Animal00enumstate"));
		Assert.Equal ("False", PlayerPrefs.GetString ("Barn1enable"));
		Assert.Equal (30, PlayerPrefs.GetInt ("Machines04timeFood"));
		Assert.Equal ("True", PlayerPrefs.GetString ("Objecthavoc1"));
		Assert.NotEqual ("", PlayerPrefs.GetString ("Fruittree4timestart"));
		Assert.Equal ("False", PlayerPrefs.GetString ("TrangTri1"));
		Assert.Equal (12, PlayerPrefs.GetInt ("Cargold"));
		// The scene is loaded again.
		Assert.True (silo == null);
		Assert.Null (Find ("UI/PanelExit"));
		// The reloaded scene shows 100 gold, not the 123 just saved.
		Assert.Equal ("100", Text ("UI/Gold"));
	}

	[Fact]
	public void SaveUploadsTheFarmUnderThePlayersNameWhileDataIsNotFull () {
		StartServer ();
		SaveData.SaveName ("Alice");
		Run ("send Game YesSave");
		Assert.Equal ("Alice", Text ("UI/Friends/Friend0"));

		SaveData.SaveName ("Bob");
		// Once data is marked full, a save uploads nothing, so the second friend slot stays empty.
		SaveData.SaveDataFull (true);
		Run ("send Game YesSave");
		Assert.Equal ("", Text ("UI/Friends/Friend1"));

		// With the server down the save still completes.
		StopServer ();
		SaveData.SaveDataFull (false);
		Game.gold = 7;
		Run ("send Game YesSave");
		// Gold still reaches PlayerPrefs, and the scene still reloads to 100.
		Assert.Equal (7, PlayerPrefs.GetInt ("Gold"));
		Assert.Equal ("100", Text ("UI/Gold"));
	}

	[Fact]
	public void PlayerNameIsKeptElseTheAccountsElseMade () {
		Environment.SetEnvironmentVariable ("EMAIL", "alice@example.com");
		Assert.Equal ("alice@example.com", SaveData.GetName ());
		// With the variable cleared, the name kept in PlayerPrefs is returned.
		Environment.SetEnvironmentVariable ("EMAIL", null);
		Assert.Equal ("alice@example.com", SaveData.GetName ());
		PlayerPrefs.DeleteAll ();
		string name = SaveData.GetName ();
		// With no kept name and no variable, a name of P followed by six digits is made and
		// stored.
		Assert.Matches ("^P[0-9]{6}$", name);
		Assert.Equal (name, PlayerPrefs.GetString ("NAME_GAME"));

		Assert.False (SaveData.IsDataFull ());
		SaveData.SaveDataFull (true);
		Assert.True (SaveData.IsDataFull ());
		// Only the value SaveDataFull writes reads as full; another string such as yes reads as
		// not full.
		PlayerPrefs.SetString ("DATA_FULL", "yes");
		Assert.False (SaveData.IsDataFull ());
	}

	[Fact]
	public void VisitPutsAFriendsFarmOnTheScene () {
		StartServer ();
		SaveData.SaveName ("Alice");
		Game.level = 4;
		Game.gold = 321;
		Game.ruby = 9;
		Crop.numberNgo = 6;
		Find ("Path/Plot0/Wheat").SetActive (false);
		// The plot's sixth child is the lavender. Started a day back, it is saved fully grown.
		GameObject lavender = Find ("Path/Plot0").transform.GetChild (5).gameObject;
		lavender.SetActive (true);
		lavender.GetComponent<FoodPlant> ().timeStart = DateTime.Now.AddDays (-1);
		Find ("FruitTree/CocoaTree").SetActive (false);
		Find ("Barn/Coop/Chicken0").GetComponent<Animals> ().stateEnum = StateAnimal.Ready;
		Find ("Car").GetComponent<Car> ().experience = 8;
		Run ("send Game YesSave");
		Assert.Equal ("Alice", Text ("UI/Friends/Friend0"));

		// Visiting friend slot 0 closes the list and loads the uploaded farm's level, gold, gems,
		// stock, plants, trees, animals, car and name.
		Run ("send UI ButtonShow 0");
		Assert.Null (Find ("UI/Friends"));
		Assert.Equal ("4", Text ("UI/Level"));
		Assert.Equal ("321", Text ("UI/Gold"));
		Assert.Equal ("9", Text ("UI/Gems"));
		Assert.Equal (6, Crop.numberNgo);
		Assert.Null (Find ("Path/Plot0/Wheat"));
		Assert.Equal ("Lavender 4", SpriteName ("Path/Plot0/Lavender"));
		Assert.NotNull (Find ("Path/Plot1/Carrot"));
		Assert.Null (Find ("FruitTree/CocoaTree"));
		Assert.Equal (StateAnimal.Ready, Find ("Barn/Coop/Chicken0").GetComponent<Animals> ().stateEnum);
		Assert.Equal (8, Find ("Car").GetComponent<Car> ().experience);
		Assert.Equal ("Alice", Text ("UI/PlayerName"));
	}
}
