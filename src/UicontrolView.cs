/*
 * Runs the HUD. Every frame it copies the level, gold, ruby and experience from GameManager into
 * labels. It also slides the shop panel in and out with iTween, and swaps paired icons for the
 * move, volume and sound toggles. checkShop records whether the shop is out, so ShowIsStack can
 * close it before another board opens.
 */
using UnityEngine;

public class UicontrolView : Singleton<UicontrolView> {

	public GameObject ButtonShop;
	public GameObject PanelShop;
	public GameObject ButtonMoveDown;
	public GameObject[] volume;
	public GameObject[] sound;
	public GameObject[] move;
	
	public UILabel star;
	public UILabel gold;
	public UILabel ruby;
	public UILabel score;
	
	/// <summary>
	/// True while the shop panel is slid out.
	/// </summary>
	public bool checkShop;
	/// <summary>
	/// CropManager and FruitTrees ignore clicks while this is true; FoodPlant.Finished clears it.
	/// </summary>
	public bool isCheckUI;
	bool moveO;
	bool muter = false;
	bool muter1 = false;
	
	GameManager game;
	PanelView panelView;
	// Use this for initialization
	void Start () {
		ButtonMoveDown.SetActive (false);
		game = Singleton<GameManager>.Instance;
		panelView = Singleton<PanelView>.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		
		// The score label reads experience/hasExperienced, for example "30/100".
		star.text = "" +game.level;
		gold.text = ""+game.gold;
		ruby.text = ""+game.ruby;
		score.text = "" + game.experience + "/" + game.hasExperienced;
		
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Physics2D.Raycast(position, Vector2.zero);
		}
	}
	
	public void Shop () {
		checkShop = true;
		// Slides the panel in over half a second; MoveDownTabBar sends it back to x -0.78.
		Vector3 position = new Vector3 (0.96f, 0.442f, 0);
		iTween.MoveTo(PanelShop, iTween.Hash("position", position, "time", 0.5f));
		ButtonShop.SetActive(false);
		ButtonMoveDown.SetActive (true);
	}
	
	public void Move () {
		// move, volume and sound each need two entries: index 0 shows in the default state, index
		// 1 after a toggle.
		moveO = !moveO;
		if (moveO == true) {
			move[0].SetActive(false);
			move[1].SetActive(true);
			// The shop button stays hidden while move mode is on.
			ButtonShop.SetActive (false);
		} else {
			move[0].SetActive(true);
			move[1].SetActive(false);
			ButtonShop.SetActive (true);
		}
		
	}
	
	
	public void MoveDownTabBar () {
		checkShop = false;
		Vector3 position = new Vector3 (-0.78f, 0.442f, 0f);
		iTween.MoveTo(PanelShop, iTween.Hash("position", position, "time", 0.5f));
		ButtonShop.SetActive(true);
		ButtonMoveDown.SetActive (false);
	}
	/// <summary>
	/// The named UI comes up over the farm: an open shop slides back first so the two don't show together.
	/// </summary>
	public void ShowIsStack (string name) {
		if (checkShop) {
			MoveDownTabBar ();
		}
	}
	
	public void ButtonVolume () {
		muter = !muter;
		if (muter == true){
			volume[0].SetActive(false);
			volume[1].SetActive(true);
		}else{
			volume[0].SetActive(true);
			volume[1].SetActive(false);
		}
	}
	
	public void ButtonSound () {
		muter1 = !muter1;
		if (muter1 == true){
			sound[0].SetActive(false);
			sound[1].SetActive(true);
		}else{
			sound[0].SetActive(true);
			sound[1].SetActive(false);
		}
	}
	
	void ShowOut () {
		panelView.ShowOut();
	}
	
	public void ButtonShow (int index) {
		// index picks both the LoadNameView content entry to analyze and the player name to set.
		ShowOut();
		Singleton<LoadDataFromServer>.Instance.AnalyzeData(Singleton<LoadNameView>.Instance.content[index]);
		Singleton<LoadDataFromServer>.Instance.SetNamePlayer(index);
	}
	
}
