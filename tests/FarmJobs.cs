/*
 * Drives the farm scene with text commands through FarmTest and checks growth, harvests, the silo
 * and the HUD by object paths, sprite names and labels. A crop or tree is aged by moving its
 * timeStart back and running a frame, which picks a sprite from the share of its grow time passed,
 * and a Finished message then ripens it. Harvests add to CropManager counts and GameManager
 * experience unless another UI is open or the silo lacks room.
 */
using System;
using UnityEngine;
using Xunit;

public class FarmJobs : FarmTest {

	[Fact]
	public void CropGrowsThroughItsSpritesAndFinishedRipensIt () {
		FoodPlant wheat = Find ("Path/Plot0/Wheat").GetComponent<FoodPlant> ();
		// Wheat takes 300 seconds; each quarter passed shows the next sprite.
		int[] seconds = { 10, 80, 160, 230 };
		// Elapsed 10, 80, 160 and 230 seconds are 0.03, 0.27, 0.53 and 0.77 of 300, so the sprites
		// run from Wheat 0 to Wheat 3.
		for (int i = 0; i < seconds.Length; i++) {
			wheat.timeStart = DateTime.Now.AddSeconds (-seconds[i]);
			Run ("frame");
			Assert.Equal ("Wheat " + i, SpriteName ("Path/Plot0/Wheat"));
		}
		// Passing through every growing sprite does not ripen the plot; only the Finished message
		// below sets statePlant.
		Assert.False (Find ("Path/Plot0").GetComponent<Dat> ().statePlant);

		Run ("tap FruitTree/AppleTree", "send Path/Plot0/Wheat Finished");
		Assert.Equal ("Wheat 4", SpriteName ("Path/Plot0/Wheat"));
		Assert.True (Find ("Path/Plot0").GetComponent<Dat> ().statePlant);
		Assert.Null (Find ("UI/Plan/Info"));
	}

	[Fact]
	public void TreeShowsItsTimeRipensAndIsHarvested () {
		FruitTrees apple = Find ("FruitTree/AppleTree").GetComponent<FruitTrees> ();
		Run ("tap FruitTree/AppleTree");
		Assert.Equal ("AppleTree 0", SpriteName ("FruitTree/AppleTree"));
		// A fresh tree shows close to its 54000 seconds, and the pattern accepts anything from
		// 50000 up, so a second or two of drift does not fail it.
		Assert.Matches ("^5[0-9]{4} / 54000$", Text ("UI/Plan/Info"));
		Assert.Equal ("(-2.00, 3.00)", Find ("UI/Plan/Info").transform.position.ToString ());

		// 40000 of 54000 seconds is 0.74, which falls in the third quarter, so the sprite index is
		// 2.
		apple.timeStart = DateTime.Now.AddSeconds (-40000);
		Run ("frame");
		Assert.Equal ("AppleTree 2", SpriteName ("FruitTree/AppleTree"));
		Run ("send FruitTree/AppleTree Finished");
		Assert.Equal ("AppleTree 3", SpriteName ("FruitTree/AppleTree"));
		Assert.NotNull (Find ("FruitTree/AppleTree/Ripe"));

		// No harvest while another UI is up.
		Singleton<UicontrolView>.Instance.isCheckUI = true;
		Run ("tap FruitTree/AppleTree");
		Assert.Equal (0, Crop.numberTao);
		Singleton<UicontrolView>.Instance.isCheckUI = false;

		Run ("tap FruitTree/AppleTree");
		// A harvest adds five apples and five experience, removes the Ripe marker and puts the
		// tree back on its first sprite.
		Assert.Equal (5, Crop.numberTao);
		Assert.Equal (5, Game.experience);
		Assert.Null (Find ("FruitTree/AppleTree/Ripe"));
		Assert.Equal ("AppleTree 0", SpriteName ("FruitTree/AppleTree"));
	}

	[Fact]
	public void FullSiloShowsItsBoardAndTheDialogInsteadOfAHarvest () {
		// With 48 of 50 places used, the ripe cocoa is not taken: the tap opens the silo board and
		// the full-warehouse dialog and changes neither count.
		Crop.numberLuaMi = 48;
		Run ("send FruitTree/CocoaTree Finished", "tap FruitTree/CocoaTree");
		Assert.Equal (0, Crop.numberCaCao);
		Assert.Equal (0, Game.experience);
		Assert.Equal ("48 / 50", Text ("Silo/Board/Total"));
		Assert.Equal ("Warehouses full of food", Text ("UI/Warehouses full of food/Text"));
	}

	[Fact]
	public void SiloBoardShowsStockAndCloses () {
		Crop.numberLuaMi = 4;
		Crop.numberTao = 10;
		Run ("frame", "tap Silo");
		Assert.Equal ("Silo Storage", Text ("Silo/Board/Title"));
		Assert.Equal ("14 / 50", Text ("Silo/Board/Total"));
		Assert.Equal ("4", Text ("Silo/Board/Food/Wheat/Count"));
		Assert.Equal ("10", Text ("Silo/Board/Food/AppleTree/Count"));

		Run ("click Silo/Board/Exit");
		Assert.Null (Find ("Silo/Board"));
		Singleton<UicontrolView>.Instance.isCheckUI = true;
		Run ("tap Silo");
		Assert.Null (Find ("Silo/Board"));
	}

	[Fact]
	public void SiloUpgradeTakesOneOfEachPartForTwentyFiveMore () {
		Run ("tap Silo", "click Silo/Board/BtUpgrade");
		Assert.Equal ("Silo Upgrade", Text ("Silo/Board/Title"));
		Assert.Null (Find ("Silo/Board/Food"));
		Assert.Equal ("50", Text ("Silo/Board/Upgrade/Before"));
		Assert.Equal ("75", Text ("Silo/Board/Upgrade/After"));
		Assert.Null (Find ("Silo/Board/Upgrade/Check"));

		// A held part locks its button.
		Run ("click Silo/Board/Upgrade/Bolt", "click Silo/Board/Upgrade/Bolt");
		Assert.Equal (1, Crop.numberBulong);
		Assert.Equal (15, Game.ruby);
		Assert.Equal (Color.green, Find ("Silo/Board/Upgrade/Bolt/Name").GetComponent<UILabel> ().color);
		Assert.Equal ("1", Text ("Silo/Board/Upgrade/Bolt/Count"));
		Assert.Null (Find ("Silo/Board/Upgrade/Check"));

		// Nail and plank cost 5 gems each, 15 down to 5. Check spends the three parts, raises
		// capacity from 50 to 75, closes the board and turns the bolt label red again.
		Run ("click Silo/Board/Upgrade/Nail", "click Silo/Board/Upgrade/Plank", "click Silo/Board/Upgrade/Check");
		Assert.Equal (5, Game.ruby);
		Assert.Equal (75, Crop.numberStoreFood);
		Assert.Equal (0, Crop.numberBulong + Crop.numberNail + Crop.numberSmallWooden);
		Assert.Null (Find ("Silo/Board"));
		Assert.Equal (Color.red, Crop.buttonBullong.transform.GetChild (0).GetComponent<UILabel> ().color);
	}

	[Fact]
	public void HudShowsLevelGoldGemsAndExperienceAndFollowsAHarvest () {
		Assert.Equal ("1", Text ("UI/Level"));
		Assert.Equal ("100", Text ("UI/Gold"));
		Assert.Equal ("20", Text ("UI/Gems"));
		Assert.Equal ("0/20", Text ("UI/Experience"));

		// Reaching the needed experience raises the level and keeps the rest.
		Game.experience = 18;
		// Coffee gives 5 experience: 18 plus 5 is 23, so one level's 20 is spent and 3 carries
		// over.
		Run ("send FruitTree/CoffeeTree Finished", "tap FruitTree/CoffeeTree");
		Assert.Equal ("2", Text ("UI/Level"));
		Assert.Equal ("3/20", Text ("UI/Experience"));
	}

	[Fact]
	public void ShopSlidesOutAndBackAndItsButtonsSwap () {
		// iTween.MoveTo places the panel at once, so its end position can be checked right after
		// the click.
		Run ("click UI/ButtonShop");
		Assert.Equal ("(0.96, 0.44)", Find ("UI/PanelShop").transform.position.ToString ());
		Assert.Null (Find ("UI/ButtonShop"));
		Run ("click UI/ButtonMoveDown");
		Assert.Equal ("(-0.78, 0.44)", Find ("UI/PanelShop").transform.position.ToString ());
		Assert.Null (Find ("UI/ButtonMoveDown"));

		// The silo's board slides an open shop back.
		Run ("click UI/ButtonShop", "tap Silo");
		Assert.Equal ("(-0.78, 0.44)", Find ("UI/PanelShop").transform.position.ToString ());
		Assert.NotNull (Find ("UI/ButtonShop"));

		Run ("click UI/Move0");
		Assert.Null (Find ("UI/Move0"));
		Assert.Null (Find ("UI/ButtonShop"));
		Run ("click UI/Move1");
		Assert.NotNull (Find ("UI/Move0"));
		Assert.NotNull (Find ("UI/ButtonShop"));

		Run ("click UI/BtnMusic", "click UI/BtnSound");
		Assert.Equal ("Music Off", SpriteName ("UI/BtnMusic/Off"));
		Assert.Null (Find ("UI/BtnMusic/On"));
		Assert.Equal ("Sound Off", SpriteName ("UI/BtnSound/Off"));
		Run ("click UI/BtnMusic");
		Assert.NotNull (Find ("UI/BtnMusic/On"));
	}

	[Fact]
	public void MusicAndSoundButtonsToggleTheCamerasSources () {
		ControlSoundMusic control = Camera.main.GetComponent<ControlSoundMusic> ();
		// Click and tap reach the same toggle. The first mutes only the music, and the second
		// unmutes it.
		Run ("click UI/BtnMusic");
		Assert.True (control.music.mute);
		Assert.False (control.sound.mute);
		Run ("tap UI/BtnMusic");
		Assert.False (control.music.mute);
		Run ("click UI/BtnSound");
		Assert.True (control.sound.mute);
		Run ("tap UI/BtnSound");
		Assert.False (control.sound.mute);
	}

	[Fact]
	public void VendSellsOneUnitInStockForOneGold () {
		Crop.numberLuaMi = 1;
		// One wheat sells for 1 gold, 100 to 101. With no stock left, a second Vend changes
		// nothing.
		Run ("tap Silo", "click Silo/Board/Food/Wheat/Vend");
		Assert.Equal (0, Crop.numberLuaMi);
		Assert.Equal (101, Game.gold);
		Run ("click Silo/Board/Food/Wheat/Vend");
		Assert.Equal (0, Crop.numberLuaMi);
		Assert.Equal (101, Game.gold);

		// A deleted unit pays nothing.
		Crop.numberTao = 5;
		// With isDelete set, Check with -2 takes away two apples, 5 down to 3, and pays no gold.
		Singleton<MenuManager>.Instance.isDelete = true;
		Singleton<MenuManager>.Instance.Check ("AppleTree", -2);
		Assert.Equal (3, Crop.numberTao);
		Assert.Equal (101, Game.gold);
	}
}
