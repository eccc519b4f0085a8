/*
 * Grows one fruit tree that can be harvested again and again. Growth is timed from timeStart:
 * while unripe, each frame sets the total seconds for the tree's kind, shows one of four sprites
 * by thirds of that time, and computes the seconds left. Once the time left goes negative, the
 * tree counts as ripe and stops updating. A click on an unripe tree shows its timing through Plan.
 * A click on a ripe tree harvests into CropManager when the silo has room, otherwise it opens the
 * silo with a warning dialog, and then starts the cycle again.
 */
using UnityEngine;

public class FruitTrees : MonoBehaviour {

	
	public Sprite[] spriteApply;
	public Sprite[] spriteRaspbeny;
	public Sprite[] spriteBlacbeny;
	public Sprite[] spriteCocao;
	public Sprite[] spriteCoffe;
	public GameObject dialog;
	
	private System.DateTime currentDate;
	private System.DateTime oldDate;
	public int timeEnd ;
	public int totalTime;
	private SpriteRenderer spriteRender;
	public System.DateTime timeStart;
	
	/// <summary>
	/// Growth times in minutes, multiplied by 60 into totalTime; 900 becomes 54000 s.
	/// </summary>
	int timeTao = 900;
	int timeAnhDao = 1200;
	int timeMamXoi = 1440;
	int timeCacoa = 2160;
	int timeCaphe = 4320;
	Plan plan;
	/// <summary>
	/// True once ripe; growth updates stop until ThuHoach clears it.
	/// </summary>
	bool state;
	/// <summary>
	/// If already true, Start keeps the existing timeStart instead of restarting growth.
	/// </summary>
	public bool isStart;
	GameManager game;
	CropManager cropManager;
	
	// Use this for initialization
	void Start () {
		if (isStart == false) {
			timeStart = System.DateTime.Now;
			isStart = true;
		}
		spriteRender = gameObject.GetComponent<SpriteRenderer>();
		plan = Singleton<Plan>.Instance;
		game = Singleton<GameManager>.Instance;
		cropManager = Singleton<CropManager>.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		// An unmatched name leaves timeEnd at its last value, 0 by default, so such a tree never
		// ripens.
		if (state == false) {
			switch (gameObject.name) {
				case "AppleTree":
					totalTime = timeTao*60;
					TrongApply (CaculatedTime ());
					TimeEnd(timeTao);
					break;
				case "RaspbenyTree":
					totalTime = timeAnhDao*60;
					TrongRaspbeny (CaculatedTime ());
					TimeEnd(timeAnhDao);
					break;
				case "BlacbenyTree":
					totalTime = timeMamXoi*60;
					TrongBlacbeny (CaculatedTime ());
					TimeEnd(timeMamXoi);
					break;
				case "CocoaTree":
					totalTime = timeCacoa*60;
					TrongCocao (CaculatedTime ());
					TimeEnd(timeCacoa);
					break;
				case "CoffeeTree":
					totalTime = timeCaphe*60;
					TrongCoffe (CaculatedTime ());
					TimeEnd(timeCaphe);
					break;
				default:
					break;
			}
		}
		// For AppleTree, timeEnd drops below zero just after 54000 s from timeStart.
		if (timeEnd <0) {
			state = true;
		}
	}
	
	void OnMouseUp () {
		if (Singleton<UicontrolView>.Instance.isCheckUI == false) {
			if (state == false) {
				// While growing, Plan.FruitTree receives the remaining and total seconds plus the
				// constants 1 and 3.
				plan.FruitTree (gameObject, timeEnd,totalTime,1,3);
			} else {
				ThuHoach ();
				
			}
		}
	}
	
	int CaculatedTime () {
		currentDate = System.DateTime.Now;
		// The round trip yields the same instant as timeStart.
		System.DateTime oldDate = System.DateTime.FromBinary (timeStart.ToBinary ());
		System.TimeSpan dfference = currentDate.Subtract (oldDate);
		int time = dfference.Days*24*60*60 + dfference.Hours*3600 + dfference.Minutes*60 + dfference.Seconds;
		return time;
	}
	
	public void TimeEnd (int minute) {
		System.DateTime dtSave = timeStart.AddMinutes (minute);
		System.DateTime dtCurrent = System.DateTime.Now;
		System.TimeSpan dfference = dtSave.Subtract (dtCurrent);
		timeEnd = dfference.Days*24*60*60 + dfference.Hours*60*60 + dfference.Minutes*60 + dfference.Seconds;
	}
	
	void TrongApply (int time) {
		if (time >=0) {
			spriteRender.sprite = spriteApply [0];
		}
		// Thirds, later checks winning: for 54000 s, up to 18000 s shows sprite 0, up to 36000 s
		// sprite 1, up to 54000 s sprite 2, then sprite 3 and Finish. Arrays need four sprites.
		if (time > totalTime/3) {
			spriteRender.sprite = spriteApply [1];
		}
		if (time > totalTime*2/3) {
			spriteRender.sprite = spriteApply [2];
		}
		if (time > totalTime) {
			spriteRender.sprite = spriteApply [3];
			Finish ();
		}
	}
	
	void TrongRaspbeny (int time) {
		print ("chi so: " + spriteRaspbeny.Length);
		if (time >=0) {
			spriteRender.sprite = spriteRaspbeny [0];
		}
		if (time > totalTime/3) {
			spriteRender.sprite = spriteRaspbeny [1];
		}
		if (time > totalTime*2/3) {
			spriteRender.sprite = spriteRaspbeny [2];
		}
		if (time > totalTime) {
			spriteRender.sprite = spriteRaspbeny [3];
			Finish ();
		}
	}
	
	void TrongBlacbeny (int time) {
		if (time >=0) {
			spriteRender.sprite = spriteBlacbeny [0];
		}
		if (time > totalTime/3) {
			spriteRender.sprite = spriteBlacbeny [1];
		}
		if (time > totalTime*2/3) {
			spriteRender.sprite = spriteBlacbeny [2];
		}
		if (time > totalTime) {
			spriteRender.sprite = spriteBlacbeny [3];
			Finish ();
		}
	}
	
	void TrongCocao (int time) {
		if (time >=0) {
			spriteRender.sprite = spriteCocao [0];
		}
		if (time > totalTime/3) {
			spriteRender.sprite = spriteCocao [1];
		}
		if (time > totalTime*2/3) {
			spriteRender.sprite = spriteCocao [2];
		}
		if (time > totalTime) {
			spriteRender.sprite = spriteCocao [3];
			Finish ();
		}
	}
	
	void TrongCoffe (int time) {
		if (time >=0) {
			spriteRender.sprite = spriteCoffe [0];
		}
		if (time > totalTime/3) {
			spriteRender.sprite = spriteCoffe [1];
		}
		if (time > totalTime*2/3) {
			spriteRender.sprite = spriteCoffe [2];
		}
		if (time > totalTime) {
			spriteRender.sprite = spriteCoffe [3];
			Finish ();
		}
	}
	
	void Finish () {
		// Child 0 marks a ripe tree and must exist.
		gameObject.transform.GetChild(0).gameObject.SetActive (true);
	}
	
	public void Finished () {
		// Ten days is 14400 minutes, longer than the longest time here (4320), so the tree ripens
		// on the next frame.
		timeStart = timeStart.AddDays (-10);
	}
	
	void ThuHoach () {
		ProcessThuHoach (gameObject.name);
		gameObject.transform.GetChild(0).gameObject.SetActive (false);
		// Restarting the clock and clearing state begins a new growth cycle on the same tree.
		timeStart = System.DateTime.Now;
		state = false;
	}
	
	void ProcessThuHoach (string name) {
		
		// CropManager only reports room with at least three free units; without it, the silo board
		// opens with a full-warehouse message.
		if (cropManager.stateStoreFood) {
			game.CreatExperience(name);
			cropManager.CreateNumberFoodPlant(name);
		} else {
			cropManager.ShowBroadFoodStorage();
			dialog.SetActive(true);
			dialog.gameObject.GetComponent<Dialog>().name = 	"Warehouses full of food";
		}			
	}
}
