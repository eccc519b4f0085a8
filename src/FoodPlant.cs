/*
 * Grows one field crop on a plot. Enabling the object records the start time and caches its
 * SpriteRenderer and the parent's Dat. Each frame, the object's name picks a growth time in
 * minutes, TimeEnd turns it into seconds left and total seconds, and CaculatedTime measures the
 * seconds elapsed. A Trong method then shows one of five sprites by quarter of the total. Past the
 * total, Finish sets the Dat's statePlant flag, and Finished can jump growth to the end.
 */
using UnityEngine;

public class FoodPlant : MonoBehaviour {

	/// <summary>
	/// Seconds left until ripe, from TimeEnd; negative once overdue.
	/// </summary>
	public int timeEnd ;
	/// <summary>
	/// Full growth time in seconds, set by TimeEnd as minutes × 60.
	/// </summary>
	public int totalTime;
	public System.DateTime timeStart;
	public Sprite[] spriteLuaMi;
	public Sprite[] spriteCaRot;
	public Sprite[] spriteNgo;
	public Sprite[] spriteMia;
	public Sprite[] spriteOaiHuong;
	public Sprite[] spriteDauTuong;
	
	private System.DateTime currentDate;
	private SpriteRenderer spriteRender;
	private Dat dat;
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Enabling the object restarts growth from the first sprite; the parent must carry a Dat.
	/// </summary>
	void OnEnable () {
		spriteRender = transform.GetComponent<SpriteRenderer>();
		dat = transform.parent.GetComponent<Dat>();
		timeStart = System.DateTime.Now;
	}
	// Update is called once per frame
	void Update () {
		// TimeEnd runs before each stage method because it sets totalTime, which the stage
		// thresholds read; unknown names do nothing.
		switch (transform.name) {
			case "Wheat":
				TimeEnd(5);
				TrongLuaMi (CaculatedTime ());
				break;
			case "Sugarcane":
				TimeEnd(30);
				TrongMia (CaculatedTime ());
				break;
			case "Corn":
				TimeEnd(20);
				TrongNgo (CaculatedTime ());
				break;
			case "Soybean":
				TimeEnd(60);
				TrongDauTuong (CaculatedTime ());
				break;
			case "Lavender":
				TimeEnd(180);
				TrongOaiHuong (CaculatedTime ());
				break;
			case "Carrot":
				TimeEnd(15);
				TrongCaRot (CaculatedTime());
				break;
			default:
				break;
		}
	}
	
	int CaculatedTime () {
		currentDate = System.DateTime.Now;
		// ToBinary and FromBinary round-trip to the same instant, so oldDate equals timeStart.
		System.DateTime oldDate = System.DateTime.FromBinary (timeStart.ToBinary ());
		System.TimeSpan dfference = currentDate.Subtract (oldDate);
		// Whole seconds elapsed, with fractions dropped; 1 min 30.7 s gives 90.
		int time = dfference.Days*24*60*60 + dfference.Hours*3600 + dfference.Minutes*60 + dfference.Seconds;
		return time;
	}
	
	public void TimeEnd (int minute) {
		System.DateTime dtSave = timeStart.AddMinutes (minute);
		System.DateTime dtCurrent = System.DateTime.Now;
		System.TimeSpan dfference = dtSave.Subtract (dtCurrent);
		// For Wheat (5 minutes), 2 minutes after the start gives timeEnd = 180 and totalTime =
		// 300.
		timeEnd = dfference.Days*24*60*60 + dfference.Hours*60*60 + dfference.Minutes*60 + dfference.Seconds;
		totalTime = minute*60;
	}
	
	void TrongLuaMi (int time) {
		// Later checks overwrite earlier ones, so with totalTime 300: 0–75 s shows sprite 0,
		// 76–150 sprite 1, 151–225 sprite 2, 226–300 sprite 3, and past 300 sprite 4 plus Finish.
		// Each array needs five sprites.
		if (time >=0) {
			spriteRender.sprite = spriteLuaMi [0];
		}
		if (time > totalTime/4) {
			spriteRender.sprite = spriteLuaMi [1];
		}
		if (time > totalTime/2) {
			spriteRender.sprite = spriteLuaMi [2];
		}
		if (time > totalTime*3/4) {
			spriteRender.sprite = spriteLuaMi [3];
		}
		if (time > totalTime) {
			spriteRender.sprite = spriteLuaMi [4];
			Finish ();
		}
	}
	
	/// <summary>
	/// Same quarter stages as TrongLuaMi, using the carrot sprites.
	/// </summary>
	void TrongCaRot (int time) {
		if (time >=0) {
			spriteRender.sprite = spriteCaRot [0];
		}
		if (time > totalTime/4) {
			spriteRender.sprite = spriteCaRot [1];
		}
		if (time > totalTime/2) {
			spriteRender.sprite = spriteCaRot [2];
		}
		if (time > totalTime*3/4) {
			spriteRender.sprite = spriteCaRot [3];
		}
		if (time > totalTime) {
			spriteRender.sprite = spriteCaRot [4];
			Finish ();
		}
	}
	
	void TrongNgo (int time) {
		if (time >=0) {
			spriteRender.sprite = spriteNgo [0];
		}
		if (time > totalTime/4) {
			spriteRender.sprite = spriteNgo [1];
		}
		if (time > totalTime/2) {
			spriteRender.sprite = spriteNgo [2];
		}
		if (time > totalTime*3/4) {
			spriteRender.sprite = spriteNgo [3];
		}
		if (time > totalTime) {
			spriteRender.sprite = spriteNgo [4];
			Finish ();
		}
	}
	
	void TrongMia (int time) {
		if (time >=0) {
			spriteRender.sprite = spriteMia [0];
		}
		if (time > totalTime/4) {
			spriteRender.sprite = spriteMia [1];
		}
		if (time > totalTime/2) {
			spriteRender.sprite = spriteMia [2];
		}
		if (time > totalTime*3/4) {
			spriteRender.sprite = spriteMia [3];
		}
		if (time > totalTime) {
			spriteRender.sprite = spriteMia [4];
			Finish ();
		}
	}
	
	void TrongDauTuong (int time) {
		if (time >=0) {
			spriteRender.sprite = spriteDauTuong [0];
		}
		if (time > totalTime/4) {
			spriteRender.sprite = spriteDauTuong [1];
		}
		if (time > totalTime/2) {
			spriteRender.sprite = spriteDauTuong [2];
		}
		if (time > totalTime*3/4) {
			spriteRender.sprite = spriteDauTuong [3];
		}
		if (time > totalTime) {
			spriteRender.sprite = spriteDauTuong [4];
			Finish ();
		}
	}
	
	void TrongOaiHuong (int time) {
		if (time >=0) {
			spriteRender.sprite = spriteOaiHuong [0];
		}
		if (time > totalTime/4) {
			spriteRender.sprite = spriteOaiHuong [1];
		}
		if (time > totalTime/2) {
			spriteRender.sprite = spriteOaiHuong [2];
		}
		if (time > totalTime*3/4) {
			spriteRender.sprite = spriteOaiHuong [3];
		}
		if (time > totalTime) {
			spriteRender.sprite = spriteOaiHuong [4];
			Finish ();
		}
	}
	
	void Finish () {
		// Runs every frame once ripe; setting the flag again changes nothing.
		dat.statePlant = true;
	}
	
	public void Finished () {
		// Ten days back exceeds every growth time here (at most 180 minutes), so the next Update
		// reaches the final stage.
		timeStart = timeStart.AddDays (-10);
		Singleton<UicontrolView>.Instance.isCheckUI = false;
		Singleton<Plan>.Instance.UnLock ();
	}
}
