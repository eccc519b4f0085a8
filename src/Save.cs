/*
 * Saves the farm in two forms when the player confirms exit: one PlayerPrefs key per value, and a
 * single delimited string in the static data field. SaveGame writes every PlayerPrefs group first.
 * Only if SaveData.IsDataFull returns false does it build the string, and then it uploads the
 * string if LoadNameView.CheckForInternetConnection returns true. It then starts a coroutine that
 * loads scene 0. Each Save* method and its CreateData* partner walk the children of the same
 * inspector-assigned root by index. The manager references are cached in Start, so saving needs
 * Start to have run first.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Save
/// </summary>
public class Save : Singleton<Save>
{
    /// <summary>
    /// Root whose children are plots, each read for a Dat component; the plot's own children are
    /// the plant objects whose names and FoodPlant times are saved.
    /// </summary>
    public GameObject path;
    /// <summary>
    /// Root whose direct children are barns; in each barn, every child except the last is read as
    /// an animal.
    /// </summary>
    public GameObject barn;
    public GameObject machines;
    public GameObject fruittree;
    public GameObject trangtri;
    /// <summary>
    /// Only the active flag of each child of this root is stored.
    /// </summary>
    public GameObject objecthavoc;
    /// <summary>
    /// Must carry a Car component, which supplies state, goldVend and experience.
    /// </summary>
    public GameObject car;
    public GameObject panelExit;
    /// <summary>
    /// Static, so the text is shared by every instance. CreateData empties it, each CreateData*
    /// appends one section, and both upload coroutines send it as the "content" query value.
    /// </summary>
    public static string  data = string.Empty;

    /// <summary>
    /// These four manager references are filled in Start and read by every Save* and CreateData*
    /// method.
    /// </summary>
    GameManager game;
    BreedManager breed;
    CropManager crop;
    BuyItemManager buy;
    /// <summary>
    /// Tracks whether ShowPanelExit last showed or hid the panel; NoSave and YesSave reset it to
    /// false.
    /// </summary>
    private bool isExit;
    void Start()
    {
        game = Singleton<GameManager>.Instance;
        breed = Singleton<BreedManager>.Instance;
        crop = Singleton<CropManager>.Instance;
        buy = Singleton<BuyItemManager>.Instance;
        this.isExit = false;
    }

    /// <summary>
    /// The PlayerPrefs groups are written before the string is built. The scene load is started
    /// last and does not wait for the upload coroutine that CreateData may have started.
    /// </summary>
    public void SaveGame()
    {
        SaveDataGame();
        SavePath();
        SaveBarn();
        SaveMachines();
        SaveObjectHavoc();
        SaveFuitTree();
        SaveCar();
        SaveTrangTri();
        Debug.LogError("den day");

        // When the DATA_FULL preference parses to true, the string is not built and nothing is
        // uploaded; a missing or unparsable value counts as false.
        if (!SaveData.IsDataFull())
        {
            CreateData();
        }
       
        StartCoroutine(ShareMoveScreen()); 
    }
    void Update()
    {
        if (Input.GetKey(KeyCode.Home))
        {
        }
        // GetKeyDown fires once per press, so holding Escape toggles the panel only once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowPanelExit();
        }
        if (Input.GetKey(KeyCode.Menu))
        {
        }
    }
    /// <summary>
    /// Each call flips isExit and shows or hides the panel to match. The UicontrolView call is made
    /// both when opening and when closing.
    /// </summary>
    public void ShowPanelExit()
    {
        Singleton<UicontrolView>.Instance.ShowIsStack("Exitgame");
        isExit = !isExit;
        panelExit.SetActive(isExit);
    }

    /// <summary>
    /// Clearing isExit here means the next Escape opens the panel again instead of hiding an
    /// already hidden one.
    /// </summary>
    public void NoSave()
    {
        isExit = false;
        panelExit.SetActive(false);
    }
    /// <summary>
    /// The panel stays visible during the save; ShareMoveScreen hides it just before the scene
    /// change.
    /// </summary>
    public void YesSave()
    {
        isExit = false;
        SaveGame();
    }

    /// <summary>
    /// Sections are appended in the order car, barn, fruit tree, game, machines, havoc, path,
    /// trangtri. Their marker numbers therefore appear as 0,3,6,1,4,5,2,7 in the string.
    /// </summary>
    private void CreateData()
    {
        Debug.LogError("bat dau CreateData");
        // Without this reset, the static string would still hold the previous save and the new
        // sections would be appended after it.
        data = string.Empty;
        CreateDataCar();
        CreateDataBarn();
        CreateDataFuitTree();
        CreateDataGame();
        CreateDataMachines();
        CreateDataObjectHavoc();
        CreateDataPath();
        CreateDataTrangTri();
        Debug.LogError("bat dau CreateDataTrangTri");
        if (LoadNameView.CheckForInternetConnection())
        {
            StartCoroutine(saveGameServer());
        }
        
    }

    /// <summary>
    /// Sends the built string as a GET request. The player name goes in a "name" header, and
    /// "content" and "gold" go in the query string that WebClient adds to LoadNameView.url. The
    /// response text is not read.
    /// </summary>
    IEnumerator saveGameServer()
    {
        Debug.LogError(" bat dau save game len server");
        // Here name is the Unity object's own name, not the player name sent in the header.
        Debug.LogError(" name: " + name);
        Debug.LogError(" data: " + data);
        Debug.LogError(" level: " + game.level);

        using (System.Net.WebClient client = new System.Net.WebClient())
        {
            client.Encoding = System.Text.Encoding.UTF8;
            client.Headers.Add("name", SaveData.GetName());
            client.QueryString.Add("content", data);
            // The "gold" query value carries game.level, not game.gold.
            client.QueryString.Add("gold", "" + game.level);
            client.DownloadStringAsync(new System.Uri(LoadNameView.url));
            // Polling IsBusy once per frame lets the async request finish without freezing the
            // game loop.
            while (client.IsBusy)
            {
                yield return null;
            }
        }

        Debug.LogError(" het LoadNameView saveGame");
        yield return null;
    }

    /// <summary>
    /// Unlike saveGameServer, this blocks the current frame until the synchronous DownloadString
    /// returns, and sends no "gold" value. It then waits five seconds before ending.
    /// </summary>
    IEnumerator saveGame()
    {
        Debug.LogError(" LoadNameView saveGame");
        using (System.Net.WebClient client = new System.Net.WebClient())
        {
            Debug.LogError(" vao trong");
            client.Encoding = System.Text.Encoding.UTF8;
            client.Headers.Add("name", SaveData.GetName());
            client.QueryString.Add("content", data);
            client.DownloadString(LoadNameView.url);
        }

        Debug.LogError(" het LoadNameView saveGame");

        yield return new WaitForSeconds(5f);
    }

    private void AddStringBuilder(string des)
    {
        data += des + ",";
    }
    /// <summary>
    /// Data xe
    /// </summary>
    private  void CreateDataCar()
    {
        // This is the only section without a leading "@", so a built string always begins "0$". A
        // car adds three values, e.g. "0$<state>,30,4,".
        data += "0$";

        AddStringBuilder(car.gameObject.GetComponent<Car>().state.ToString());
        AddStringBuilder(car.GetComponent<Car>().goldVend.ToString());
        AddStringBuilder(car.GetComponent<Car>().experience.ToString());
    }

    /// <summary>
    /// The car state is stored as its ToString text with SetString, while gold and experience use
    /// SetInt.
    /// </summary>
    private void SaveCar()
    {
        PlayerPrefs.SetString("Carstate", "" + car.gameObject.GetComponent<Car>().state);
        PlayerPrefs.SetInt("Cargold", car.GetComponent<Car>().goldVend);
        PlayerPrefs.SetInt("Carexperiece", car.GetComponent<Car>().experience);

        PlayerPrefs.Save();
    }
    /// <summary>
    /// No keys are written, so position alone identifies each value. Adding or reordering a field
    /// shifts everything after it in this section.
    /// </summary>
    private void CreateDataGame()
    {
        data += "@1$";
        // game.hasExperienced is saved to PlayerPrefs by SaveDataGame but is not part of this
        // string.
        AddStringBuilder(game.level.ToString());
        AddStringBuilder(game.gold.ToString());
        AddStringBuilder(game.ruby.ToString());
        AddStringBuilder(game.experience.ToString());

        // Per index, six values are interleaved: the three max arrays, then the three number
        // arrays. That gives 7 × 6 = 42 values, and each of the six arrays must have at least 7
        // elements.
        for (int i = 0; i < 7; i++)
        {
            AddStringBuilder(buy.arrayMaxShopChuong[i].ToString());
            AddStringBuilder(buy.arrayMaxShopAnimal[i].ToString());
            AddStringBuilder(buy.arrayMaxShopMayMoc[i].ToString());

            AddStringBuilder(buy.arrayNumberShopChuong[i].ToString());
            AddStringBuilder(buy.arrayNumberShopAnimal[i].ToString());
            AddStringBuilder(buy.arrayNumberShopMayMoc[i].ToString());
        }
        //DATA  BREED

        AddStringBuilder(breed.suabo.ToString());
        AddStringBuilder(breed.trungga.ToString());

        AddStringBuilder(breed.thitlon.ToString());
        AddStringBuilder(breed.suade.ToString());
        AddStringBuilder(breed.thittho.ToString());
        AddStringBuilder(breed.longcuu.ToString());

        AddStringBuilder(breed.taga.ToString());
        AddStringBuilder(breed.tabo.ToString());
        AddStringBuilder(breed.talon.ToString());
        AddStringBuilder(breed.tade.ToString());
        AddStringBuilder(breed.tatho.ToString());
        AddStringBuilder(breed.tacuu.ToString());

        AddStringBuilder(breed.molasses.ToString());
        AddStringBuilder(breed.whitesugar.ToString());
        AddStringBuilder(breed.brownsugar.ToString());
        AddStringBuilder(breed.cream.ToString());
        AddStringBuilder(breed.cheese.ToString());
        AddStringBuilder(breed.butter.ToString());
        AddStringBuilder(breed.bread.ToString());
        AddStringBuilder(breed.wafers.ToString());
        AddStringBuilder(breed.biscuit.ToString());

        AddStringBuilder(breed.smack.ToString());
        AddStringBuilder(breed.beanie.ToString());
        AddStringBuilder(breed.sweater.ToString());
        AddStringBuilder(breed.cake1.ToString());
        AddStringBuilder(breed.cake2.ToString());
        AddStringBuilder(breed.cake3.ToString());

        AddStringBuilder(breed.popcorn1.ToString());
        AddStringBuilder(breed.popcorn2.ToString());
        AddStringBuilder(breed.cua.ToString());
        AddStringBuilder(breed.riu.ToString());
        AddStringBuilder(breed.phaonho.ToString());
        AddStringBuilder(breed.phaoto.ToString());
        AddStringBuilder(breed.xeng.ToString());
        AddStringBuilder(breed.vandai.ToString());
        AddStringBuilder(breed.bangkeo.ToString());
        AddStringBuilder(breed.dinhoc.ToString());

        // stateStorage is written through ToString, so an enum appears by its member name rather
        // than a number.
        AddStringBuilder(breed.totalStorage.ToString());
        AddStringBuilder(breed.totalBreed.ToString());
        AddStringBuilder(breed.stateStorage.ToString());

        //DATA CROP

        AddStringBuilder(crop.numberLuaMi.ToString());
        AddStringBuilder(crop.numberCaRot.ToString());
        AddStringBuilder(crop.numberNgo.ToString());
        AddStringBuilder(crop.numberMia.ToString());
        AddStringBuilder(crop.numberDauTuong.ToString());
        AddStringBuilder(crop.numberOaiHuong.ToString());
        AddStringBuilder(crop.numberTao.ToString());
        AddStringBuilder(crop.numberAnhDao.ToString());
        AddStringBuilder(crop.numberCaCao.ToString());
        AddStringBuilder(crop.numberCaPhe.ToString());
        AddStringBuilder(crop.numberPhucBon.ToString());
        AddStringBuilder(crop.numberManXoi.ToString());
        AddStringBuilder(crop.numberBulong.ToString());
        AddStringBuilder(crop.numberNail.ToString());
        AddStringBuilder(crop.numberSmallWooden.ToString());
        AddStringBuilder(crop.numberStoreFood.ToString());
        AddStringBuilder(crop.stateStoreFood.ToString());
        AddStringBuilder(crop.totalFood.ToString());
    }
    /// <summary>
    /// PlayerPrefs finds values only by exact key text. Keep spellings such as "Experiecce",
    /// "Hasexperiece" and "smacke" unchanged, or values saved earlier under them will no longer be
    /// found.
    /// </summary>
    private void SaveDataGame()
    {
        PlayerPrefs.SetInt("Level", game.level);
        PlayerPrefs.SetInt("Gold", game.gold);
        PlayerPrefs.SetInt("Ruby", game.ruby);
        PlayerPrefs.SetInt("Experiecce", game.experience);
        PlayerPrefs.SetInt("Hasexperiece", game.hasExperienced);
        // Keys are built as prefix plus index, e.g. "Mchuong3" and "Nanimal3" for index 3.
        for (int i = 0; i < 7; i++)
        {
            PlayerPrefs.SetInt("Mchuong" + i, buy.arrayMaxShopChuong[i]);
            PlayerPrefs.SetInt("Manimal" + i, buy.arrayMaxShopAnimal[i]);
            PlayerPrefs.SetInt("Mmaymoc" + i, buy.arrayMaxShopMayMoc[i]);

            PlayerPrefs.SetInt("Nchuong" + i, buy.arrayNumberShopChuong[i]);
            PlayerPrefs.SetInt("Nanimal" + i, buy.arrayNumberShopAnimal[i]);
            PlayerPrefs.SetInt("Nmaymoc" + i, buy.arrayNumberShopMayMoc[i]);
            PlayerPrefs.Save();
        }
        //Save Data Breed
        PlayerPrefs.SetInt("suabo", breed.suabo);
        PlayerPrefs.SetInt("trungga", breed.trungga);

        PlayerPrefs.SetInt("thitlon", breed.thitlon);
        PlayerPrefs.SetInt("suade", breed.suade);
        PlayerPrefs.SetInt("thittho", breed.thittho);
        PlayerPrefs.SetInt("longcuu", breed.longcuu);

        PlayerPrefs.SetInt("taga", breed.taga);
        PlayerPrefs.SetInt("tabo", breed.tabo);
        PlayerPrefs.SetInt("talon", breed.talon);
        PlayerPrefs.SetInt("tade", breed.tade);
        PlayerPrefs.SetInt("tatho", breed.tatho);
        PlayerPrefs.SetInt("tacuu", breed.tacuu);

        PlayerPrefs.SetInt("molasses", breed.molasses);
        PlayerPrefs.SetInt("whitesugar", breed.whitesugar);
        PlayerPrefs.SetInt("brownsugar", breed.brownsugar);
        PlayerPrefs.SetInt("cream", breed.cream);
        PlayerPrefs.SetInt("cheese", breed.cheese);
        PlayerPrefs.SetInt("butter", breed.butter);
        PlayerPrefs.SetInt("bread", breed.bread);
        PlayerPrefs.SetInt("wafers", breed.wafers);
        PlayerPrefs.SetInt("biscuit", breed.biscuit);

        // The key is "smacke" although the field is smack.
        PlayerPrefs.SetInt("smacke", breed.smack);
        PlayerPrefs.SetInt("beanie", breed.beanie);
        PlayerPrefs.SetInt("sweater", breed.sweater);
        PlayerPrefs.SetInt("cake1", breed.cake1);
        PlayerPrefs.SetInt("cake2", breed.cake2);
        PlayerPrefs.SetInt("cake3", breed.cake3);

        PlayerPrefs.SetInt("popcorn1", breed.popcorn1);
        PlayerPrefs.SetInt("popcorn2", breed.popcorn2);
        PlayerPrefs.SetInt("cua", breed.cua);
        PlayerPrefs.SetInt("riu", breed.riu);
        PlayerPrefs.SetInt("phaonho", breed.phaonho);
        PlayerPrefs.SetInt("phaoto", breed.phaoto);
        PlayerPrefs.SetInt("xeng", breed.xeng);
        PlayerPrefs.SetInt("vandai", breed.vandai);
        PlayerPrefs.SetInt("bangkeo", breed.bangkeo);
        PlayerPrefs.SetInt("dinhoc", breed.dinhoc);

        PlayerPrefs.SetInt("totalstorage", breed.totalStorage);
        PlayerPrefs.SetInt("totalbreed", breed.totalBreed);
        // The storage state is saved as text through string concatenation, matching how it is
        // written into the string.
        PlayerPrefs.SetString("statebreed", "" + breed.stateStorage);
        //Save Data Crop

        PlayerPrefs.SetInt("luami", crop.numberLuaMi);
       
        PlayerPrefs.SetInt("carrot", crop.numberCaRot);
        PlayerPrefs.SetInt("ngo", crop.numberNgo);
        PlayerPrefs.SetInt("mia", crop.numberMia);
        PlayerPrefs.SetInt("dautuong", crop.numberDauTuong);
        PlayerPrefs.SetInt("oaihuong", crop.numberOaiHuong);
        
        PlayerPrefs.SetInt("tao", crop.numberTao);
        PlayerPrefs.SetInt("anhdao", crop.numberAnhDao);
        PlayerPrefs.SetInt("cacao", crop.numberCaCao);
        PlayerPrefs.SetInt("caphe", crop.numberCaPhe);
        PlayerPrefs.SetInt("phucbon", crop.numberPhucBon);
        PlayerPrefs.SetInt("mamxoi", crop.numberManXoi);
        
        PlayerPrefs.SetInt("bulong", crop.numberBulong);
        PlayerPrefs.SetInt("nail", crop.numberNail);
        PlayerPrefs.SetInt("smallwooden", crop.numberSmallWooden);
        // This "storage" key holds numberStoreFood; it is separate from the breed "totalstorage"
        // key and the crop "statestorage" key.
        PlayerPrefs.SetInt("storage", crop.numberStoreFood);
        PlayerPrefs.SetString("statestorage", "" + crop.stateStoreFood);
        PlayerPrefs.SetInt("totalfood", crop.totalFood);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Each plot adds x, y, its active flag, Dat.state and statePlant. Then each active child adds
    /// its name, plus timeStart when it has a FoodPlant. A plot with one active FoodPlant child
    /// adds 7 values; a plot with no active children adds 5.
    /// </summary>
    private void CreateDataPath()
    {
        data += "@2$";
        for (int i = 0; i < path.transform.childCount; i++)
        {
            AddStringBuilder(path.transform.GetChild(i).transform.localPosition.x.ToString());
            AddStringBuilder(path.transform.GetChild(i).transform.localPosition.y.ToString());

            AddStringBuilder(path.transform.GetChild(i).gameObject.activeSelf.ToString());
            //Create data o
            AddStringBuilder(path.transform.GetChild(i).gameObject.GetComponent<Dat>().state.ToString());
            AddStringBuilder(path.transform.GetChild(i).gameObject.GetComponent<Dat>().statePlant.ToString());
            FoodPlant food;
            foreach (Transform child in path.transform.GetChild(i).transform)
            {
                // Inactive children are skipped, so only the visible plant objects on a plot are
                // recorded.
                if (child != null && child.gameObject.activeSelf)
                {
                    AddStringBuilder(child.name);
                    food = child.transform.GetComponent<FoodPlant>();
                    if (food != null)
                    {
                        AddStringBuilder(food.timeStart.ToString());
                    }
                }
            }
        }
    }

    /// <summary>
    /// The namechild and timestart keys do not include the child index. If several children are
    /// active, only the last one's values remain. An active child without FoodPlant gets the
    /// current time formatted "MM-dd-yyyy hh:mm:ss", whereas CreateDataPath writes only its name.
    /// </summary>
    private void SavePath()
    {
        for (int i = 0; i < path.transform.childCount; i++)
        {
            // Keys combine "Patch", the plot index and a suffix, e.g. "Patch3posx".
            PlayerPrefs.SetFloat("Patch" + i + "posx", path.transform.GetChild(i).transform.localPosition.x);
            PlayerPrefs.SetFloat("Patch" + i + "posy", path.transform.GetChild(i).transform.localPosition.y);

            PlayerPrefs.SetString("Patch" + i + "enable", "" + path.transform.GetChild(i).gameObject.activeSelf);
            PlayerPrefs.SetString("Patch" + i + "state", "" + path.transform.GetChild(i).gameObject.GetComponent<Dat>().state);
            PlayerPrefs.SetString("Patch" + i + "stateplant", "" + path.transform.GetChild(i).gameObject.GetComponent<Dat>().statePlant);
            FoodPlant food;
            foreach (Transform child in path.transform.GetChild(i).transform)
            {
                if (child!=null&&child.gameObject.activeSelf)
                {
                    PlayerPrefs.SetString("Patch" + i + "namechild", child.name);
                    food = child.transform.GetComponent<FoodPlant>();
                    if(food!=null){
                         PlayerPrefs.SetString("Patch" + i + "timestart", string.Empty + food.timeStart);   
                    }else{
                         PlayerPrefs.SetString("Patch" + i + "timestart", string.Empty + System.DateTime.Now.ToString("MM-dd-yyyy hh:mm:ss"));   
                    }
                }
            }
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// An inactive barn adds only "False,". An active barn adds its flag, x, y and isState, then a
    /// flag for each animal child, plus three values for each active one. For example, two animals
    /// with only the first active give "True,x,y,s,True,e,t,n,False,".
    /// </summary>
    private void CreateDataBarn()
    {
        data += "@3$";
        for (int i = 0; i < barn.transform.childCount; i++)
        {
            GameObject barns = barn.transform.GetChild(i).gameObject;
            AddStringBuilder(barns.gameObject.activeSelf.ToString());

            if (barns.gameObject.activeSelf)
            {
                AddStringBuilder(barns.gameObject.transform.localPosition.x.ToString());
                AddStringBuilder(barns.gameObject.transform.localPosition.y.ToString());
                AddStringBuilder(barns.transform.GetComponent<Barns>().isState.ToString());

                // childCount - 1 leaves the barn's last child out of the animal loop; a barn with
                // one child or none writes no animals.
                for (int j = 0; j < barns.transform.childCount - 1; j++)
                {
                    GameObject animals = barns.transform.GetChild(j).gameObject;
                    AddStringBuilder(animals.gameObject.activeSelf.ToString());

                    if (animals.gameObject.activeSelf)
                    {
                        AddStringBuilder(animals.GetComponent<Animals>().stateEnum.ToString());
                        AddStringBuilder(animals.GetComponent<Animals>().timeStart.ToString());
                        AddStringBuilder(animals.GetComponent<Animals>().totalTime.ToString());
                    }
                }
            }
        }
    }


    /// <summary>
    /// Inactive barns keep whatever position, state and animal keys an earlier save left, because
    /// only the enable key is rewritten. Animal keys join the barn and animal indices, e.g.
    /// "Animal02enable" for barn 0, animal 2.
    /// </summary>
    private void SaveBarn()
    {
     
        for (int i = 0; i < barn.transform.childCount; i++ )
        {
            GameObject barns = barn.transform.GetChild(i).gameObject;
            PlayerPrefs.SetString("Barn" + i + "enable", "" + barns.gameObject.activeSelf);
           
            if (barns.gameObject.activeSelf)
            {
                PlayerPrefs.SetFloat("Barn" + i + "posx", barns.gameObject.transform.localPosition.x);
                PlayerPrefs.SetFloat("Barn" + i + "posy", barns.gameObject.transform.localPosition.y);

                PlayerPrefs.SetString("Barn" + i + "state", "" + barns.transform.GetComponent<Barns>().isState);

                for (int j = 0; j < barns.transform.childCount - 1; j++) 
                {
                    GameObject animals = barns.transform.GetChild(j).gameObject;
                    PlayerPrefs.SetString("Animal" + i + j + "enable", "" + animals.gameObject.activeSelf);

                    if (animals.gameObject.activeSelf)
                    {
                        PlayerPrefs.SetString("Animal" + i + j + "enumstate", "" + animals.GetComponent<Animals>().stateEnum);
                        PlayerPrefs.SetString("Animal" + i + j + "timestart", string.Empty + animals.GetComponent<Animals>().timeStart);
                        PlayerPrefs.SetInt("Animal" + i + j + "totaltime", animals.GetComponent<Animals>().totalTime);
                        PlayerPrefs.Save();
                    }
                }
                PlayerPrefs.Save();

            }
        }
    }

    /// <summary>
    /// Position is written even for inactive machines, so an inactive one adds 3 values. An active
    /// one adds 3 + 5 + 15 = 23.
    /// </summary>
    private void CreateDataMachines()
    {
        data += "@4$";
        for (int i = 0; i < machines.transform.childCount; i++)
        {
            GameObject mac = machines.transform.GetChild(i).gameObject;
            AddStringBuilder(mac.gameObject.activeSelf.ToString());
            AddStringBuilder(mac.transform.localPosition.x.ToString());
            AddStringBuilder(mac.transform.localPosition.y.ToString());
            if (mac.gameObject.activeSelf)
            {  
                Machines machine = mac.GetComponent<Machines>();
                AddStringBuilder(machine.numberOStart.ToString());

                AddStringBuilder(machine.isState.ToString());

                AddStringBuilder(machine.timeStart.ToString());

                AddStringBuilder(machine.prossed.ToString());

                AddStringBuilder(machine.count.ToString());

                // Each machine's processFodd, timeFood and completedFood arrays must hold at least
                // five entries; they are interleaved per slot.
                for (int j = 0; j < 5; j++)
                {
                    AddStringBuilder(machine.processFodd[j].ToString());
                    AddStringBuilder(machine.timeFood[j].ToString());
                    AddStringBuilder(machine.completedFood[j].ToString());
                }
            }
        }

    }

    /// <summary>
    /// Slot keys join machine and slot indices, e.g. "Machines14timeFood" for machine 1, slot 4.
    /// </summary>
    private void SaveMachines()
    {
        
        for (int i = 0; i < machines.transform.childCount; i++ )
        {
            GameObject mac = machines.transform.GetChild(i).gameObject;
            PlayerPrefs.SetString("Machines" + i + "enable", "" + mac.gameObject.activeSelf);
            PlayerPrefs.SetFloat("Machines" + i + "posx", mac.transform.localPosition.x);
            PlayerPrefs.SetFloat("Machines" + i + "posy", mac.transform.localPosition.y);
            if (mac.gameObject.activeSelf)
            {
                Machines machine = mac.GetComponent<Machines>();
                PlayerPrefs.SetInt("Machines" + i + "numberstart", machine.numberOStart);

                PlayerPrefs.SetString("Machines" + i + "state", "" + machine.isState);

                PlayerPrefs.SetString("Machines" + i + "timestart", string.Empty + machine.timeStart);

                PlayerPrefs.SetInt("Machines" + i + "process", machine.prossed);

                PlayerPrefs.SetInt("Machines" + i + "count", machine.count);

                for (int j = 0; j < 5; j++)
                {
                    PlayerPrefs.SetString("Machines" + i + j + "processFodd", machine.processFodd[j]);
                    PlayerPrefs.SetInt("Machines" + i + j + "timeFood", machine.timeFood[j]);
                    PlayerPrefs.SetString("Machines" + i + j + "completeFood", machine.completedFood[j]);
                    PlayerPrefs.Save();
                }
                PlayerPrefs.Save();
            }
            PlayerPrefs.Save();
        }     
    }
    /// <summary>
    /// One value per child: its active flag.
    /// </summary>
    private void CreateDataObjectHavoc()
    {
        data += "@5$";
        for (int i = 0; i < objecthavoc.transform.childCount;i++)
        {
            GameObject ob = objecthavoc.transform.GetChild(i).gameObject;
            AddStringBuilder(ob.gameObject.activeSelf.ToString());
        }
    }
    private void SaveObjectHavoc()
    {
       
        for (int i = 0; i < objecthavoc.transform.childCount; i++)
        {
            GameObject ob = objecthavoc.transform.GetChild(i).gameObject;
            PlayerPrefs.SetString("Objecthavoc" + i, "" + ob.gameObject.activeSelf);
            PlayerPrefs.Save();
        } 
    }

    /// <summary>
    /// Each tree adds three values, plus FruitTrees.timeStart when active; an inactive tree adds
    /// exactly 3.
    /// </summary>
    private void CreateDataFuitTree()
    {
        data += "@6$";
        for (int i = 0; i < fruittree.transform.childCount; i++)
        {
            GameObject fruit = fruittree.transform.GetChild(i).gameObject;
            AddStringBuilder(fruit.gameObject.activeSelf.ToString());
            AddStringBuilder(fruit.transform.localPosition.x.ToString());
            AddStringBuilder(fruit.transform.localPosition.y.ToString());
            if (fruit.gameObject.activeSelf)
            {
                AddStringBuilder(fruit.GetComponent<FruitTrees>().timeStart.ToString());
            }
        }
    }

    private void SaveFuitTree()
    {
        for (int i = 0; i < fruittree.transform.childCount; i++)
        {
            GameObject fruit = fruittree.transform.GetChild(i).gameObject;
            PlayerPrefs.SetString("Fruittree" + i + "enable", "" + fruit.gameObject.activeSelf);
            PlayerPrefs.SetFloat("Fruittree" + i + "posx", fruit.transform.localPosition.x);
            PlayerPrefs.SetFloat("Fruittree" + i + "posy", fruit.transform.localPosition.y);
            if (fruit.gameObject.activeSelf)
            {
                PlayerPrefs.SetString("Fruittree" + i + "timestart", string.Empty + fruit.GetComponent<FruitTrees>().timeStart);
                PlayerPrefs.Save();
            }

            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Each child adds exactly three values: active flag, x and y. No component is read, so any
    /// child object works here.
    /// </summary>
    private void CreateDataTrangTri()
    {
        data += "@7$";
        for (int i = 0; i < trangtri.transform.childCount; i++)
        {
            GameObject ttri = trangtri.transform.GetChild(i).gameObject;
            AddStringBuilder(ttri.gameObject.activeSelf.ToString());
            AddStringBuilder(ttri.transform.localPosition.x.ToString());
            AddStringBuilder(ttri.transform.localPosition.y.ToString());
        }
    }

    private void SaveTrangTri()
    {
        for (int i = 0; i < trangtri.transform.childCount; i++)
        {
            GameObject ttri = trangtri.transform.GetChild(i).gameObject;
            // The active-flag key is "TrangTri" plus the index with no suffix, e.g. "TrangTri2";
            // positions use the posx and posy suffixes.
            PlayerPrefs.SetString("TrangTri" + i , "" + ttri.gameObject.activeSelf);
            PlayerPrefs.SetFloat("TrangTri" + i + "posx", ttri.transform.localPosition.x);
            PlayerPrefs.SetFloat("TrangTri" + i + "posy", ttri.transform.localPosition.y);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Hides the exit panel, waits 1.5 seconds of scaled game time, then loads the scene at build
    /// index 0.
    /// </summary>
    IEnumerator ShareMoveScreen()
    {
        panelExit.SetActive(false);
        Debug.LogError("load level 0");
        yield return new WaitForSeconds(1.5f);
        Application.LoadLevel(0);
    }
}
