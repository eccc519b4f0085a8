/*
 * Keeps the silo's stock as one count per crop, plus three upgrade items and a capacity. Harvest
 * code adds to the counts through CreateNumberFoodPlant, and reads stateStoreFood to decide
 * whether a harvest still fits. Every frame, Update recomputes the total and room flag, refreshes
 * the three item buy buttons, and shows buttonCheck once every item is present. Clicking the silo
 * opens a board listing the crop counts. BtUpgrade switches that board to an upgrade page, where
 * the items are bought for ruby and CheckUpgrade trades them for 25 more capacity.
 */
using UnityEngine;

public class CropManager : Singleton<CropManager> {

	/// <summary>
	/// Per-crop counts that CreateNumberFoodPlant adds to and TotalFood sums; each board slot shows
	/// one of them.
	/// </summary>
	public int numberLuaMi;
	public int numberCaRot;
	public int numberNgo;
	public int numberMia;
	public int numberDauTuong;
	public int numberOaiHuong;
	public int numberTao;
	public int numberAnhDao;
	public int numberCaCao;
	public int numberManXoi;
	public int numberPhucBon;
	public int numberCaPhe;
	/// <summary>
	/// Upgrade items: each is bought once for 5 ruby, and all three at exactly 1 reveal
	/// buttonCheck.
	/// </summary>
	public int numberBulong;
	public int numberNail;
	public int numberSmallWooden;
	/// <summary>
	/// Silo capacity; CheckUpgrade raises it by 25.
	/// </summary>
	public int numberStoreFood;
	/// <summary>
	/// True while at least three units of room remain, as worked out in TotalFood; harvesting reads
	/// it.
	/// </summary>
	public bool stateStoreFood;
	public int totalFood;
	
	public GameObject boardstorage;
	public UILabel totalandnumber;
	public UILabel labelPage;
	public UILabel labelBefor;
	public UILabel labelAfter;
	public GameObject panelFood;
	public GameObject panelUpgrade;
	public GameObject luami;
	public GameObject ngo;
	public GameObject carot;
	public GameObject mia;
	public GameObject dautuong;
	public GameObject oaihuong;
	public GameObject tao;
	public GameObject anhdao;
	public GameObject mamxoi;
	public GameObject cacoa;
	public GameObject cafe;
	
	public GameObject buttonBullong;
	public GameObject buttonNail;
	public GameObject buttonSmallWooden;
	public GameObject buttonCheck;
	
	GameManager game;
	UicontrolView ui;
	
	// Use this for initialization
	void Start () {
		// Singleton instances are set in Awake, so Start can read them here.
		game = Singleton<GameManager>.Instance;
		boardstorage.SetActive (false);
		ui = Singleton<UicontrolView>.Instance;
	}
	
	
	// Update is called once per frame
	void Update () {
		// Totals and upgrade buttons refresh every frame, but the crop labels and the
		// total/capacity label change only when ShowBroadFoodStorage runs.
		TotalFood ();
		UpdateItemStorage ();
		// The check button shows only when each item count equals exactly 1; for example 1, 1, 0
		// hides it.
		if (numberSmallWooden == 1 && numberNail == 1 && numberBulong == 1) {
			buttonCheck.SetActive (true);
		} else {
			buttonCheck.SetActive (false);
		}
	}
	
	public void OnMouseUp () {
		// Clicks on the silo are ignored while isCheckUI is set; ShowIsStack first slides an open
		// shop away.
		if (ui.isCheckUI == false) {
			ui.ShowIsStack("Crop");
			ShowBroadFoodStorage ();
		}
	}
	
	public void ShowBroadFoodStorage () {
		boardstorage.SetActive (true);
		panelFood.SetActive (true);
		panelUpgrade.SetActive (false);
		labelPage.text = "Silo Storage";
		// For example, 40 stored in a silo of capacity 50 shows "40 / 50".
		totalandnumber.text =  totalFood + " / " + numberStoreFood;
		UpdateFoodStorage ();
		Singleton<Plan>.Instance.UnLock ();

	}
	
	public void Exit () {
		boardstorage.SetActive (false);
	}
	
	public void BuyBulong () {
		numberBulong ++;
		// Each item costs 5 ruby from GameManager; UpdateItemStorage disables the button once its
		// count is 1.
		game.ruby -=5;
	}
	
	public void BuyNail () {
		numberNail ++;
		game.ruby -=5;
	}
	
	public void BuySmallWooden () {
		numberSmallWooden ++;
		game.ruby -=5;
	}
	
	/// <summary>
	/// Consumes all three items and adds 25 capacity, so 50 becomes 75, then closes the board.
	/// </summary>
	public void CheckUpgrade () {
		numberBulong =0;
		numberNail =0;
		numberSmallWooden =0;
		numberStoreFood +=25;
		Exit ();
	}
	
	
	public void TotalFood () {
		// Every crop count is summed; the three upgrade items and the capacity are left out.
		totalFood = numberLuaMi + numberCaRot + numberNgo + numberMia + numberDauTuong + numberOaiHuong + numberTao + numberAnhDao + numberCaPhe + numberManXoi + numberPhucBon + numberCaCao;
		// With capacity 50, a total of 47 passes (47 < 48) and 48 fails, so at least three free
		// units are needed to stay true.
		if (totalFood < numberStoreFood -2) {
			stateStoreFood = true;
		}else {
			stateStoreFood = false;
		}
	}
	
	public void CreateNumberFoodPlant (string nameFood ) {
		// Field crops add 2 per harvest and fruit trees add 5; an unmatched name changes nothing,
		// but the total is still recomputed.
		switch (nameFood) { 
			case "Wheat":
				numberLuaMi +=2;
				break;
			case "Carrot":
				numberCaRot+=2;
				break;
			case "Corn":
				numberNgo +=2;
				break;
			case "Sugarcane" :
				numberMia +=2;
				break;
			case "Soybean" :
				numberDauTuong +=2;
				break;
			case "Lavender" :
				numberOaiHuong +=2;
				break;
			case "AppleTree":
				numberTao +=5;
				break;
			case "RaspbenyTree":
				numberAnhDao +=5;
				break;
			case "BlacbenyTree":
				numberManXoi +=5;
				break;
			case "CocoaTree":
				numberCaCao +=5;
				break;
			case "CoffeeTree":
				numberCaPhe +=5;
				break;
			default:
				break;
		}
		// Recomputing here updates stateStoreFood at once instead of waiting for the next Update.
		TotalFood ();
	}
	
	public void BtUpgrade () {
		labelPage.text = "Silo Upgrade";
		panelFood.SetActive (false);
		panelUpgrade.SetActive (true);
		// Before and after capacities, such as 50 and 75, matching the 25 that CheckUpgrade adds.
		labelBefor.text = "" + numberStoreFood;
		labelAfter.text = "" + (numberStoreFood +25);
	}
	
	void UpdateFoodStorage() {
		// Each crop slot's first child must carry the UILabel that shows its count.
		luami.gameObject.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = ""+numberLuaMi;
		ngo.gameObject.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = ""+numberNgo;
		mia.gameObject.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = ""+numberMia;
		dautuong.gameObject.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = ""+numberDauTuong;
		carot.gameObject.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = ""+numberCaRot;
		oaihuong.gameObject.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = ""+numberOaiHuong;
		tao.gameObject.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = ""+numberTao;
		anhdao.gameObject.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = ""+numberAnhDao;
		mamxoi.gameObject.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = ""+numberManXoi;
		cacoa.gameObject.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = ""+numberCaCao;
		cafe.gameObject.transform.GetChild (0).gameObject.GetComponent<UILabel> ().text = ""+numberCaPhe;
	}
	
	void UpdateItemStorage() {
		// At count 1 the buy button's collider is turned off and both labels turn green; otherwise
		// it is clickable, with child 0 red and child 1 black. Child 1 always shows the count.
		if (numberBulong == 1) {
			buttonBullong.gameObject.collider.enabled = false;
			buttonBullong.transform.GetChild(0).GetComponent<UILabel>().color = Color.green;
			buttonBullong.transform.GetChild(1).GetComponent<UILabel>().color = Color.green;
			buttonBullong.transform.GetChild(1).GetComponent<UILabel>().text = "" +numberBulong;
		} else {
			buttonBullong.gameObject.collider.enabled = true;
			buttonBullong.transform.GetChild(0).GetComponent<UILabel>().color = Color.red;
			buttonBullong.transform.GetChild(1).GetComponent<UILabel>().color = Color.black;
			buttonBullong.transform.GetChild(1).GetComponent<UILabel>().text = "" +numberBulong;
		}
		
		if (numberNail == 1) {
			buttonNail.gameObject.collider.enabled = false;
			buttonNail.transform.GetChild(0).GetComponent<UILabel>().color = Color.green;
			buttonNail.transform.GetChild(1).GetComponent<UILabel>().color = Color.green;
			buttonNail.transform.GetChild(1).GetComponent<UILabel>().text = "" +numberNail;
		} else {
			buttonNail.gameObject.collider.enabled = true;
			buttonNail.transform.GetChild(0).GetComponent<UILabel>().color = Color.red;
			buttonNail.transform.GetChild(1).GetComponent<UILabel>().color = Color.black;
			buttonNail.transform.GetChild(1).GetComponent<UILabel>().text = "" +numberNail;
		}
		
		if (numberSmallWooden == 1) {
			buttonSmallWooden.gameObject.collider.enabled = false;
			buttonSmallWooden.transform.GetChild(0).GetComponent<UILabel>().color = Color.green;
			buttonSmallWooden.transform.GetChild(1).GetComponent<UILabel>().color = Color.green;
			buttonSmallWooden.transform.GetChild(1).GetComponent<UILabel>().text = "" +numberSmallWooden;
		} else {
			buttonSmallWooden.gameObject.collider.enabled = true;
			buttonSmallWooden.transform.GetChild(0).GetComponent<UILabel>().color = Color.red;
			buttonSmallWooden.transform.GetChild(1).GetComponent<UILabel>().color = Color.black;
			buttonSmallWooden.transform.GetChild(1).GetComponent<UILabel>().text = "" +numberSmallWooden;
		}
	}
}
