// The farm scene, built in code as the engine would load it: the objects that the scripts key on, named as
// they key them, with every field that the scripts read wired. Sprites are blank placeholders with a name.
using UnityEngine;

/// <summary>
/// LoadLevel destroys every root object and then calls Build, so each load rebuilds the whole farm
/// from nothing.
/// </summary>
public static class Scene {

	/// <summary>
	/// Each name is also a child name under every plot and a case in GameManager.CreatExperience
	/// and MenuManager.Check, so renaming one breaks those matches.
	/// </summary>
	static readonly string[] crops = { "Wheat", "Carrot", "Corn", "Sugarcane", "Soybean", "Lavender" };
	/// <summary>
	/// Spelled as those switches and the silo slots spell them; index i sets a tree's x offset, i *
	/// 1.5.
	/// </summary>
	static readonly string[] trees = { "AppleTree", "RaspbenyTree", "BlacbenyTree", "CocoaTree", "CoffeeTree" };

	/// <summary>
	/// Components are added before their fields are set. AddComponent runs Awake and OnEnable at
	/// once, but Start waits for the first RunFrame, so every reference below is wired before any
	/// Start reads it.
	/// </summary>
	public static void Build (int level) {
		GameObject camera = Obj ("Main Camera", null, 0, 0);
		camera.AddComponent<Camera> ();
		ControlSoundMusic control = camera.AddComponent<ControlSoundMusic> ();
		control.music = Obj ("Music", camera, 0, 0).AddComponent<AudioSource> ();
		control.sound = Obj ("Sound", camera, 0, 0).AddComponent<AudioSource> ();

		GameObject game = Obj ("Game", null, 0, 0);
		GameManager manager = game.AddComponent<GameManager> ();
		manager.level = 1;
		manager.gold = 100;
		manager.ruby = 20;
		// hasExperienced is the level-up step: from experience 0, four tree harvests give 20, so
		// level becomes 2 and experience returns to 0.
		manager.hasExperienced = 20;
		game.AddComponent<MenuManager> ();
		game.AddComponent<BreedManager> ();
		game.AddComponent<BuyItemManager> ();
		Save save = game.AddComponent<Save> ();

		GameObject ui = Obj ("UI", null, 0, 0);
		UicontrolView view = ui.AddComponent<UicontrolView> ();
		view.star = Label ("Level", ui, -4, 4.5f);
		view.gold = Label ("Gold", ui, -2, 4.5f);
		view.ruby = Label ("Gems", ui, 0, 4.5f);
		view.score = Label ("Experience", ui, 2, 4.5f);
		view.PanelShop = Obj ("PanelShop", ui, -0.78f, 0.442f);
		view.ButtonShop = Button ("ButtonShop", ui, -4, -4, ui, "Shop");
		view.ButtonMoveDown = Button ("ButtonMoveDown", ui, -4, -4, ui, "MoveDownTabBar");
		// Move1 starts hidden, and GameObject.Find skips hidden objects, so commands on it report
		// an unknown path until it is shown.
		view.move = new GameObject[] { Button ("Move0", ui, -3, -4, ui, "Move"), Button ("Move1", ui, -3, -4, ui, "Move", false) };
		GameObject music = Button ("BtnMusic", ui, 3, -4, ui, "ButtonVolume");
		music.AddComponent<BtnMusic> ();
		// Both toggles have children named On and Off, with Off hidden; a plain On finds the music
		// one first, so commands on the sound toggle must give BtnSound/On.
		view.volume = new GameObject[] { Picture ("On", music, "Music On"), Picture ("Off", music, "Music Off", false) };
		GameObject sound = Button ("BtnSound", ui, 4, -4, ui, "ButtonSound");
		sound.AddComponent<BtnSound> ();
		view.sound = new GameObject[] { Picture ("On", sound, "Sound On"), Picture ("Off", sound, "Sound Off", false) };

		GameObject friends = Obj ("Friends", ui, 0, -4.5f);
		// PanelView shares UI with UicontrolView, so a button that targets UI sends its message to
		// both.
		ui.AddComponent<PanelView> ().panel = friends;
		LoadNameView names = friends.AddComponent<LoadNameView> ();
		names.labels = new UILabel[4];
		for (int i = 0; i < names.labels.Length; i++) {
			names.labels[i] = Label ("Friend" + i, friends, i * 1.5f, 0);
		}
		game.AddComponent<LoadDataFromServer> ().namePlayer = Label ("PlayerName", ui, 4, 4.5f);

		// Dialog starts hidden; RunFrame skips its Update until it is shown, so only then does its
		// label take the object's name.
		GameObject dialog = Obj ("Dialog", ui, 0, 1, false);
		dialog.AddComponent<Dialog> ().label = Label ("Text", dialog, 0, 0);
		Plan plan = Obj ("Plan", ui, 0, 0).AddComponent<Plan> ();
		plan.panel = Obj ("Info", plan.gameObject, 0, 0, false);
		plan.label = plan.panel.AddComponent<UILabel> ();
		// Yes and No send YesSave and NoSave to every component on Game.
		save.panelExit = Obj ("PanelExit", ui, 0, 0, false);
		Button ("Yes", save.panelExit, -1, 0, game, "YesSave");
		Button ("No", save.panelExit, 1, 0, game, "NoSave");

		GameObject silo = Picture ("Silo", null, "Silo");
		// Picture places at the origin, so the silo is moved afterwards; the board's (4, -2) is
		// relative to the silo, putting it at (0, 0) in the world.
		silo.transform.localPosition = new Vector3 (-4, 2, 0);
		silo.AddComponent<Collider> ();
		CropManager crop = silo.AddComponent<CropManager> ();
		crop.numberStoreFood = 50;
		GameObject board = crop.boardstorage = Obj ("Board", silo, 4, -2);
		crop.labelPage = Label ("Title", board, 0, 2);
		crop.totalandnumber = Label ("Total", board, 0, 1.5f);
		Button ("BtUpgrade", board, 2, 2, silo, "BtUpgrade");
		Button ("Exit", board, 3, 2, silo, "Exit");
		crop.panelFood = Obj ("Food", board, 0, 0);
		crop.luami = Slot ("Wheat", crop.panelFood, 0);
		crop.carot = Slot ("Carrot", crop.panelFood, 1);
		crop.ngo = Slot ("Corn", crop.panelFood, 2);
		crop.mia = Slot ("Sugarcane", crop.panelFood, 3);
		crop.dautuong = Slot ("Soybean", crop.panelFood, 4);
		crop.oaihuong = Slot ("Lavender", crop.panelFood, 5);
		crop.tao = Slot ("AppleTree", crop.panelFood, 6);
		crop.anhdao = Slot ("RaspbenyTree", crop.panelFood, 7);
		crop.mamxoi = Slot ("BlacbenyTree", crop.panelFood, 8);
		crop.cacoa = Slot ("CocoaTree", crop.panelFood, 9);
		crop.cafe = Slot ("CoffeeTree", crop.panelFood, 10);
		crop.panelUpgrade = Obj ("Upgrade", board, 0, 0);
		crop.labelBefor = Label ("Before", crop.panelUpgrade, -1, 1);
		crop.labelAfter = Label ("After", crop.panelUpgrade, 1, 1);
		crop.buttonBullong = Part ("Bolt", crop.panelUpgrade, -1, silo, "BuyBulong");
		crop.buttonNail = Part ("Nail", crop.panelUpgrade, 0, silo, "BuyNail");
		crop.buttonSmallWooden = Part ("Plank", crop.panelUpgrade, 1, silo, "BuySmallWooden");
		crop.buttonCheck = Button ("Check", crop.panelUpgrade, 0, -2, silo, "CheckUpgrade");

		save.path = Obj ("Path", null, -2, -2);
		for (int i = 0; i < 3; i++) {
			GameObject plot = Obj ("Plot" + i, save.path, i * 2, 0);
			plot.AddComponent<Dat> ();
			foreach (string name in crops) {
				// Only crops[i] starts shown: Wheat on Plot0, Carrot on Plot1 and Corn on Plot2.
				// Sugarcane, Soybean and Lavender start hidden on every plot.
				GameObject child = Picture (name, plot, null, name == crops[i]);
				FoodPlant food = child.AddComponent<FoodPlant> ();
				food.spriteLuaMi = Sprites ("Wheat", 5);
				food.spriteCaRot = Sprites ("Carrot", 5);
				food.spriteNgo = Sprites ("Corn", 5);
				food.spriteMia = Sprites ("Sugarcane", 5);
				food.spriteDauTuong = Sprites ("Soybean", 5);
				food.spriteOaiHuong = Sprites ("Lavender", 5);
			}
		}

		save.fruittree = Obj ("FruitTree", null, -3, 0);
		for (int i = 0; i < trees.Length; i++) {
			// Trees have no sprite of their own, so show prints only a path and a position for
			// them.
			GameObject tree = Picture (trees[i], save.fruittree, null);
			tree.transform.localPosition = new Vector3 (i * 1.5f, 0, 0);
			tree.AddComponent<Collider> ();
			Picture ("Ripe", tree, "Ripe", false);
			FruitTrees fruit = tree.AddComponent<FruitTrees> ();
			fruit.dialog = dialog;
			fruit.spriteApply = Sprites ("AppleTree", 4);
			fruit.spriteRaspbeny = Sprites ("RaspbenyTree", 4);
			fruit.spriteBlacbeny = Sprites ("BlacbenyTree", 4);
			fruit.spriteCocao = Sprites ("CocoaTree", 4);
			fruit.spriteCoffe = Sprites ("CoffeeTree", 4);
		}

		save.barn = Obj ("Barn", null, 3, 2);
		GameObject coop = Obj ("Coop", save.barn, 0, 0);
		coop.AddComponent<Barns> ();
		Obj ("Chicken0", coop, 0, 0).AddComponent<Animals> ();
		Obj ("Chicken1", coop, 0.5f, 0, false).AddComponent<Animals> ();
		// Trough must stay the coop's last child, since LoadDataFromServer.LoadBarn reads animal
		// data only for the children before the last.
		Obj ("Trough", coop, 1, 0);
		// The Stable has no children, so LoadBarn's animal loop runs zero times for it.
		Obj ("Stable", save.barn, 2, 0, false).AddComponent<Barns> ();
		save.machines = Obj ("Machines", null, 3, -1);
		Obj ("Bakery", save.machines, 0, 0).AddComponent<Machines> ();
		Obj ("Mill", save.machines, 1.5f, 0, false).AddComponent<Machines> ();
		save.trangtri = Obj ("Decorations", null, 5, 0);
		Obj ("Fence", save.trangtri, 0, 0);
		Obj ("Flowers", save.trangtri, 0, 1, false);
		save.objecthavoc = Obj ("Havoc", null, -5, -3);
		Obj ("Rock", save.objecthavoc, 0, 0);
		Obj ("Stump", save.objecthavoc, 1, 0);
		save.car = Obj ("Car", null, 5, -3);
		save.car.AddComponent<Car> ();
	}

	/// <summary>
	/// The parent is set first, so x and y are relative to it; a shown child under a hidden parent
	/// is not active in the hierarchy until the parent is shown.
	/// </summary>
	static GameObject Obj (string name, GameObject parent, float x, float y, bool active = true) {
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3 (x, y, 0);
		go.SetActive (active);
		return go;
	}

	static UILabel Label (string name, GameObject parent, float x, float y) {
		return Obj (name, parent, x, y).AddComponent<UILabel> ();
	}

	static GameObject Picture (string name, GameObject parent, string sprite, bool active = true) {
		GameObject go = Obj (name, parent, 0, 0, active);
		go.AddComponent<SpriteRenderer> ().sprite = sprite == null ? null : new Sprite (sprite);
		return go;
	}

	static Sprite[] Sprites (string name, int count) {
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) {
			// Frame i is named name, a space, then i, such as Corn 3.
			sprites[i] = new Sprite (name + " " + i);
		}
		return sprites;
	}

	// An NGUI button: a collider, and a click that calls function on target.
	static GameObject Button (string name, GameObject parent, float x, float y, GameObject target, string function, bool active = true) {
		// The Collider lets a command be blocked by disabling it, since Program skips a target
		// whose collider is off; clicks go through UIButtonMessage.OnClick.
		GameObject button = Obj (name, parent, x, y, active);
		button.AddComponent<Collider> ();
		UIButtonMessage message = button.AddComponent<UIButtonMessage> ();
		message.target = target;
		message.functionName = function;
		return button;
	}

	// A silo slot: its count label first, then its Vend button.
	static GameObject Slot (string name, GameObject parent, int index) {
		// Six slots a row, with x from -2.5 to 2.5. -index / 6 truncates, so index 5 sits at (2.5,
		// 0), index 7 at (-1.5, -1) and index 10 at (1.5, -1).
		GameObject slot = Obj (name, parent, index % 6 - 2.5f, -index / 6);
		Label ("Count", slot, 0, -0.3f);
		GameObject vend = Obj ("Vend", slot, 0, -0.6f);
		vend.AddComponent<Collider> ();
		vend.AddComponent<Vend> ();
		return slot;
	}

	// An upgrade part's buy button: its name label, then its count label.
	static GameObject Part (string name, GameObject parent, float x, GameObject silo, string function) {
		GameObject part = Button (name, parent, x, 0, silo, function);
		// Name shows the part's name; Count starts empty.
		Label ("Name", part, 0, 0.3f).text = name;
		Label ("Count", part, 0, -0.3f);
		return part;
	}
}
