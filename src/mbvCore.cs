/*
 * Runs one game scene. Start hides the template objects so they serve only as sources for
 * Instantiate, then builds the user, environment, unit and map managers. It creates two AI cores,
 * one for team 1 at z -25 and one spawning team 2 at z 25 facing 180, lays out base points for
 * AppValues.appLevel, and loads saved money and missile counts into the player's core. Update
 * turns frame time into a whole-second counter, and each elapsed second runs tickSecond for UI
 * ticks, healing, AI and targeting. Key, click and UI-button input goes to the mbvStUnit on
 * goDeployed whenever that object is set.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Random = UnityEngine.Random;

public class mbvCore : MonoBehaviour {
	public GameObject goPoint;
	/// <summary>
	/// Target of every helm, brake and fire method below; each of them does nothing while this is
	/// unset.
	/// </summary>
	public GameObject goDeployed; //Fahrzeug
	public mbvCoreLib scrCoreLib;
	
	/// <summary>
	/// tickSecond calls incHealth on this whenever goDeployed is set, so it must belong to the same
	/// unit; this class never assigns it.
	/// </summary>
	public mbvStUnit scrStUnit_Deployed;

	public User theUser;

	public UnitMain theUnitMain;

	public EnvMain theEnvMain;

	public MapMain theMapMain;

	public GUIText txtLog;
	public GUIText txtText1;

	public  Canvas cvsUi; 
	public mbvUi scrUi;
	public Canvas cvsSelUnit; 
	public Text txtSU_UnitName;
	public Text txtSU_Genel;
	public Text txtMis1Count;
	public Text txtMis2Count;
	public Text txtMis3Count;
	
	public int ccvLangId;
	
	/// <summary>
	/// Holds AiCore objects added by genAiCore; getAiCore scans it in order and returns the first
	/// core with a matching team.
	/// </summary>
	public ArrayList arrAiCores = new ArrayList();
	/// <summary>
	/// The player team's core, looked up in Start after both cores exist; loadAppValues writes into
	/// it, so it must be set before that call.
	/// </summary>
	public AiCore aiCore;
	
  /// <summary>
  /// Filled by initFirstParams with ids counting up from 1: id 1 is team 1's point and every later
  /// id belongs to team 2.
  /// </summary>
  public ArrayList arrBasePoints = new ArrayList();
	public int ccvTeamId = 1; //1: First, 2: Second  
  public BasePoint basePoint; 
	
  /// <summary>
  /// One BasePointLevel per row built in initFirstParams; basePointLevel keeps the first row.
  /// </summary>
  public ArrayList arrBasePointLevel = new ArrayList();
  public BasePointLevel basePointLevel;
	
  public GameObject goUnit_Land1a;
  public GameObject goUnit_Land1b;
  public GameObject goUnit_Land1c;
  public GameObject goUnit_Land1d;
  public GameObject goUnit_Land1e;
  public GameObject goUnit_Air1;
  public GameObject goUnit_Flag1;
  public GameObject goUnit_Energy1;
  public GameObject goUnit_Loot1;
	
  public GameObject goAcc_Turret1a;
	
  public GameObject goMis_Bolt1a;
  public GameObject goMis_Bolt1b;
  public GameObject goMis_Bolt1c;
	
  public GameObject goExplosion1a;
  public GameObject goExplosion1b;
	
  public GameObject goGround1a;
	
  public GameObject goEnv_Tree1a;
  public GameObject goEnv_Tree1b;
  public GameObject goEnv_Grass1a;
  public GameObject goEnv_Grass1b;
  public GameObject goEnv_Stain1a;
  public GameObject goEnv_Stain1b;
  public GameObject goEnv_Stain1c;
  public GameObject goEnv_Rock1a;
	
  public bool ccvUnityAds_IsSupported = false;
		
  /// <summary>
  /// ccvSecond value recorded at game over; zero means the game is still running, which is why
  /// isGameOver tests for &gt; 0.
  /// </summary>
  public long tmcGameOver = 0;
	
  public string stGameOverStatus = string.Empty;
  /// <summary>
  /// Whole seconds since Start, raised only by calcSecond; the modulo timers in tickSecond count
  /// from it.
  /// </summary>
  public long ccvSecond = 0;
	private float dtSecond = 0f;
	
  public bool isTest = false;
	
	public int ccvRefWidth = 1280;
	public int ccvRefHeight = 720;

	private void Awake() 
	{
	}
	
	
	// Use this for initialization
	void Start () 
	{
		scrCoreLib = gameObject.GetComponent<mbvCoreLib>();
		Debug.Log("CORE START ");

		// Requesting the lobby does not return from Start; the setup below still runs in this
		// call.
		if(!AppValues.appIsLobbyLoaded) 
		{
			Application.LoadLevel("scnLobby");
		}
		
		isTest = false;
		if(Application.platform == RuntimePlatform.WindowsEditor)
    {
      isTest = true;
    }
		
		// Outside the Windows editor the log and text overlays are hidden, but addLog keeps
		// appending to txtLog.
		if(!isTest) {
			txtLog.enabled = false;
			txtText1.enabled = false;
		}
		
		txtLog.text = "ver (2.u) plt: " + Application.platform + " isTest: " + isTest;
		
	  // Templates are deactivated so only their clones appear; genPoint activates its clone, while
	  // genObj leaves that to its caller.
	  goPoint.SetActive(false); 
		goUnit_Land1a.SetActive(false); goUnit_Land1b.SetActive(false); 
		goUnit_Land1c.SetActive(false); goUnit_Land1d.SetActive(false); goUnit_Land1e.SetActive(false); 
		goUnit_Air1.SetActive(false); goUnit_Flag1.SetActive(false); 
		goUnit_Energy1.SetActive(false); goUnit_Loot1.SetActive(false);
		
  	goAcc_Turret1a.SetActive(false); 
  	goMis_Bolt1a.SetActive(false); goMis_Bolt1b.SetActive(false);
  	goMis_Bolt1c.SetActive(false); 
	
		goExplosion1a.SetActive(false);
	  goExplosion1b.SetActive(false);
	  goGround1a.SetActive(false);
		goEnv_Tree1a.SetActive(false); goEnv_Tree1b.SetActive(false); goEnv_Grass1a.SetActive(false);
		goEnv_Grass1b.SetActive(false); goEnv_Stain1a.SetActive(false); goEnv_Stain1b.SetActive(false);
		goEnv_Stain1c.SetActive(false); goEnv_Rock1a.SetActive(false);
		
		cvsSelUnit.enabled = false;

    ccvLangId = 1;
    LangTexts.initComp(ccvLangId);

    theUser = new User();
		
		theEnvMain = new EnvMain(gameObject, Camera.main);
		theUnitMain = new UnitMain(gameObject, Camera.main);
		theMapMain = new MapMain(gameObject);
		
		scrUi = cvsUi.GetComponent<mbvUi>();
		scrUi.initcomp(gameObject, goPoint);
		
		// Order matters: the cores must exist before getAiCore, initFirstParams (which looks up
		// team 2 and calls addFirsts) and loadAppValues.
		genAiCore(1, 0, -25, 0, false);
		genAiCore(2, 0, 25, 180, true);
		aiCore = getAiCore(ccvTeamId);

		initFirstParams();
		loadAppValues();

		// Runs after loadAppValues so the labels show the loaded money and missile counts.
		scrUi.refreshTxtMoney1();
		scrUi.refreshTxtMis1Count();
		scrUi.refreshTxtMis2Count();
		scrUi.refreshTxtMis3Count();
		
		scrUi.hideInfo(scrUi.pnlUnitInfo1);
		scrUi.hideInfo(scrUi.pnlUnitInfo2);
		
		chLang();
		
		if(Advertisement.isSupported) { 
      ccvUnityAds_IsSupported = true;
      Advertisement.Initialize("UNITY_ADS_GAME_ID");
    } else { 
      addLog("Advertisement is NOT SUPPORTED ");
    }
	}
	
	// Update is called once per frame
	void Update () 
	{
		calcSecond();
		checkInputs();
		
		if(Input.GetMouseButtonDown(0)) 
    {
      mouseDownComp();
    }
	}
	
	/// <summary>
	/// Copies stored values into the player core; aiCore must not be null here.
	/// </summary>
	public void loadAppValues() 
  {
  	aiCore.ccvMoney1 = AppValues.appMoney1_Game;
  	aiCore.ccvMis1 = AppValues.appMis1;
  	aiCore.ccvMis2 = AppValues.appMis2;
  	aiCore.ccvMis3 = AppValues.appMis3;
  }

  /// <summary>
  /// Places team 1's point at z -100, then one row per level step. Each row holds three team 2
  /// points: kind 2, kind 5 placed 25 further in z, and kind 4 with 3 to 5 units. A team 2 flag
  /// goes just past the last row. Level 1 example: one row at z -50, points 2-4 at z -50, -25 and
  /// -50, and the flag at z -5.
  /// </summary>
  private void initFirstParams() 
	{
    int ii = 0;

    int thTeamId = 1;
    
    int ppBasePointId = 0;
		int ppBasePointLevelId = 0;
		
		int ppCellX = 0;
		int ppCellZ = -100;
		
		int ppMaxUnitCount = getBasePointLevelCount(AppValues.appLevel);
		int ppUnitKindId1 = 1; int ppMaxUnitCount1 = 1;
		
    ppBasePointId = ppBasePointId + 1;
    basePoint = new BasePoint(ppBasePointId, 0, thTeamId, ppUnitKindId1, 25, new Vector3(ppCellX, 0f, ppCellZ), true, false, ppMaxUnitCount1);
    arrBasePoints.Add(basePoint); 

    thTeamId = 2;
    for(ii=1; ii<= ppMaxUnitCount; ii++) 
    { 
      ppBasePointLevelId = ii;
      
      ppCellX = 0;
      
      // Ids grow by three per row, so this holds only on the first row, which moves 50 and stays
      // at x 0.
      if(ppBasePointId + 1 == 2 )
      {
    	  ppCellZ += 50; 
      } else 
      {
    	  // The integer Random.Range excludes the max, so x falls in -5..4 and later rows step 60.
    	  ppCellX = Random.Range(-5, 5);
        ppCellZ += 60; 
      }
      
      BasePointLevel ppBasePointLevel = new BasePointLevel(ppBasePointLevelId, new Vector3(ppCellX, 0f, ppCellZ));
      arrBasePointLevel.Add(ppBasePointLevel);

      if(ii == 1) 
      {
        basePointLevel = ppBasePointLevel;
      }
      
      for(int jj=1; jj<=3; jj++)
      {
        int ppAddZ = 0;
        if(jj == 1)  
        {  
          ppUnitKindId1 = 2; ppMaxUnitCount1 = 1;
        } 
        if(jj == 2) 
        {  
          ppUnitKindId1 = 5; ppMaxUnitCount1 = 1;
          ppAddZ = 25;
        } 
        if(jj == 3) 
        {  
          // Random.Range(0,3) yields 0..2, so 3 to 5 units.
          ppUnitKindId1 = 4; ppMaxUnitCount1 = 3 + Random.Range(0,3);
        }
        
        // Above level 2 the last row's three slots all become single kind-2 points; the kind-5
        // slot keeps its +25 offset.
        if(ii == ppMaxUnitCount && AppValues.appLevel > 2)
        {
          ppUnitKindId1 = 2; ppMaxUnitCount1 = 1;
        }
        
        bool ppIsOnMapTop = false;
        // Only rows 3 and later get the on-map-top flag, and kind-5 points never do.
        if(ppBasePointLevel.ccvBasePointLevelId >= 3 && ppUnitKindId1 != 5) 
        {
          ppIsOnMapTop = true;
        }
        
        ppBasePointId = ppBasePointId + 1;
        BasePoint ppBasePoint = new BasePoint(ppBasePointId, ii, thTeamId, ppUnitKindId1, 25, new Vector3(ppCellX, 0f, ppCellZ + ppAddZ), false, ppIsOnMapTop, ppMaxUnitCount1);
        arrBasePoints.Add(ppBasePoint);
      } 
    }
     
    // Example at level 4: rows sit at z -50, 10, 70 and 130, so the flag goes to 135.
    if(AppValues.appLevel <= 2) 
    {
    	ppCellZ += 45;
    } else 
    {
    	ppCellZ += 5;
    }
    AiCore ppAiCore = getAiCore(thTeamId);
    if(ppAiCore != null) 
    {
      theUnitMain.genFlag(thTeamId, UnitTypes.FLAG, 1, 0, ppCellZ, 180, 1);
    }
    
    // Runs only after all base points exist, so each core's addFirsts sees the full list.
    addBasePointFirsts();
  }
	
	private void addBasePointFirsts() 
	{
    for(int ii=0; ii < arrAiCores.Count; ii++) 
    {
      AiCore tmpAiCore = arrAiCores[ii] as AiCore;
      tmpAiCore.addFirsts();
    }
  }
	
	/// <summary>
	/// Rows = 2 + floor(level/2), capped at 10, with level 1 special-cased to 1: level 2 gives 3,
	/// level 3 gives 3, level 16 gives 10.
	/// </summary>
	private int getBasePointLevelCount(int _level) 
	{
    int ret = 2 + (int)(Mathf.Floor((float)_level / 2));
    if(_level == 1) ret = 1;
    if(ret > 10) ret = 10;
    addLog("getBasePointLevelCount: " + ret + " level: " + _level);
    return ret;
  }
	
	/// <summary>
	/// Random.Range(1,4) returns 1..3, so the extra unit comes with a one-in-three chance.
	/// </summary>
	private int getEnemyMaxCount(int _level, int _unitKindId) 
	{
    int ret = 1;
    
    ret = 2 + (int)(Mathf.Floor((float)_level / 3)); //2, 2, 2, 3, 3, 3, 4, 4, 4 ... 
    if(Random.Range(1, 4) == 1) { ret++; }
    
    return ret;
  }
	
  /// <summary>
  /// F, G and H copy the three fire buttons; only releasing F stops firing.
  /// </summary>
  private void checkInputs() 
  {
    if(Input.GetKeyDown(KeyCode.F)) 
    {
      mouseDown_Fire01();
    }
    if(Input.GetKeyDown(KeyCode.G)) 
    {
      mouseDown_Fire02();
    }
    if(Input.GetKeyDown(KeyCode.H)) 
    {
      mouseDown_Fire03();
    } 

    if(Input.GetKeyUp(KeyCode.F)) 
    {
      mouseUp_Fire01();
    } 
  }
  
  public void chLang() 
  {
  	scrUi.scrMarket.chLang();
  }
  
  private void genAiCore(int ppTeamId, int _BaseX, int _BaseZ, int _Angle, bool _IsSpawn) 
	{
    AiCore tmpAiCore = new AiCore(gameObject, ppTeamId, _BaseX, _BaseZ, _Angle, _IsSpawn);
    arrAiCores.Add(tmpAiCore);
  }
  
  /// <summary>
  /// Returns null when no core has that team id.
  /// </summary>
  public AiCore getAiCore(int ppTeamId) 
  {
    for(int ii=0; ii < arrAiCores.Count; ii++) 
    {
      if((arrAiCores[ii] as AiCore).ccvTeamId == ppTeamId)
      {
        return (arrAiCores[ii] as AiCore);
      }      
    }
    
    return null; 
  }
  
  /// <summary>
  /// Clones the marker 2 units above the ground and activates it, because the template was
  /// deactivated in Start.
  /// </summary>
  public void genPoint(float _CellX, float _CellZ) 
	{
    GameObject newMarker = (GameObject)Instantiate(goPoint, new Vector3(_CellX, 2f, _CellZ), Quaternion.Euler(0, 0, 0)) ;
    newMarker.SetActive(true);
  }
  
    
  /// <summary>
  /// Casts up to 100 units from the cursor and shows details only for hits that carry mbvStUnit.
  /// </summary>
  private void mouseDownComp()
  {
    RaycastHit hit = new RaycastHit();
    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
    
    if(Input.GetMouseButtonDown(0)) // Left Mouse Button Down
    {
      if(Physics.Raycast(ray, out hit, 100)) 
      {
        GameObject hitObj = hit.collider.gameObject;
        if(isUnit(hitObj))
        {
          scrUi.showUnitDetail(hitObj);
        }
      }
    } 
  }
  
  public void destroyObj(GameObject goObj)
  {
    Destroy(goObj);
  }

  public GameObject genObj(GameObject goObj, Vector3 ppPos, Quaternion ppQua) 
  {
    return ((GameObject)Instantiate(goObj, ppPos, ppQua));
  }
  
	/// <summary>
	/// Called once per elapsed second by calcSecond.
	/// </summary>
	private void tickSecond() 
  {
  	int ii = 0;
  	
  	theEnvMain.checkByCamera();
  	scrUi.tickComp();
  	scrUi.scrMiniMap.tickComp();
  	scrUi.scrMap.tickComp();
  	
  	// The deployed unit regains 3 health each second, and its info panel is redrawn.
  	if(goDeployed)
  	{
  		scrStUnit_Deployed.incHealth(3);
  		scrUi.refreshUnitInfo1();
  	}
  	
  	// ccvSecond is already 1 on the first tick, so the AI first runs at second 5 and then every
  	// fifth second.
  	if(ccvSecond % 5 == 0) 
  	{
  		for(ii = 0; ii<arrAiCores.Count; ii++) 
	    {
	      (arrAiCores[ii] as AiCore).tickAi();
	    }
	  }
  	
  	if(ccvSecond % 3 == 0) 
  	{
  		theUnitMain.checkTarget();
  	}
  	
  	// Because ccvSecond rises by exactly one per tick, the difference equals 3 on a single tick,
  	// so the screen is shown once.
  	if(isGameOver() && getSecodDif(tmcGameOver) == 3) 
  	{
	    scrUi.showGameOver(stGameOverStatus);
	  }
	  
	  // The first tick hides the loading screen and shows the indicator.
	  if(ccvSecond == 1) 
  	{
	    scrUi.hideLoading();
	    scrUi.scrIndicator.showComp();
	  }
  }
	
	public long getSecodDif(long _tmcSec) 
	{
    return ccvSecond - _tmcSec;
  }
  
  public  bool isGameOver()
	{
    return (tmcGameOver > 0);
  }
    
  /// <summary>
  /// Converts the looked-up component to bool, so this is true only when mbvStUnit is present.
  /// </summary>
  public bool isUnit(GameObject goItem) 
  {
    return goItem.GetComponent<mbvStUnit>();
  }
  
  public bool isEnv(GameObject goItem) 
  {
    return goItem.GetComponent<mbvStEnv>();
  }
  
  /// <summary>
  /// Kind 5 is the flag kind; other objects fail the isUnit test first.
  /// </summary>
  public bool isFlag(GameObject goItem) 
  {
  	bool ret = false;
  	if(isUnit(goItem) && (goItem.GetComponent<mbvStUnit>().ccvUnitKindId==5))
  	{
  		ret = true;
  	}
    return ret;
  }
  
  /// <summary>
  /// A target must be an active unit that is not already targeted, destroyed or deployed, and that
  /// allows targeting.
  /// </summary>
  public bool isUnitCanTarget(GameObject goItem) 
  {
    bool ret = false;

    if (isUnit(goItem) && goItem.activeSelf && (!goItem.GetComponent<mbvStUnit>().isTargeted) 
				&& (!goItem.GetComponent<mbvStUnit>().isDestroyed)
        && (!goItem.GetComponent<mbvStUnit>().isDeployed) && goItem.GetComponent<mbvStUnit>().isCanTarget)
    {        
      ret = true;
    }
      
    return ret;
  }
  
  public void helm_BeginDrag()
  {
    if(goDeployed) 
    {
      goDeployed.GetComponent<mbvStUnit>().helm_BeginDrag();
    }
  }
  
  public void helm_Drag(float ppDifX, float ppDifY) 
  {
    if(goDeployed) 
    {
      goDeployed.GetComponent<mbvStUnit>().helm_Drag(ppDifX, ppDifY);
    }
  }
  
  public void helm_EndDrag()
  {
    if(goDeployed) 
    {
      goDeployed.GetComponent<mbvStUnit>().helm_EndDrag();
    }
  }
  
  /// <summary>
  /// Toggles the market according to whether its panel is active.
  /// </summary>
  public void mouseDown_Market()
  {
  	if(scrUi.pnlMarket.activeSelf)
  	{
  		scrUi.scrMarket.hideComp();
  	} else 
  	{
  		scrUi.scrMarket.showComp();
  	}
  }
  
  public void mouseDown_Break()
  {
    if(goDeployed) 
    {
      goDeployed.GetComponent<mbvStUnit>().mouseDown_Break();
    }
  }
  
  public void mouseUp_Break()
  {
    if(goDeployed) 
    {
      goDeployed.GetComponent<mbvStUnit>().mouseUp_Break();
    }
  }
  
  public void mouseDown_Fire01() 
  {
    if(goDeployed) 
    {
      goDeployed.GetComponent<mbvStUnit>().click_Fire1();
    }
  }
  
  /// <summary>
  /// Every fire-release handler calls the same stopFire, whichever weapon is firing.
  /// </summary>
  public void mouseUp_Fire01() 
  {
    if(goDeployed) 
    {
      goDeployed.GetComponent<mbvStUnit>().stopFire();
    }
  }

  public void mouseDown_Fire02()
  {
    if(goDeployed) 
    {
      goDeployed.GetComponent<mbvStUnit>().click_Fire2();
    }
  }
  
  public void mouseUp_Fire02() 
  {
    if(goDeployed) 
    {
      goDeployed.GetComponent<mbvStUnit>().stopFire();
    }
  }
  
  public void mouseDown_Fire03() 
  {
    if(goDeployed) 
    {
      goDeployed.GetComponent<mbvStUnit>().click_Fire3();
    }
  }
  
  public void mouseUp_Fire03() 
  {
    if(goDeployed) 
    {
      goDeployed.GetComponent<mbvStUnit>().stopFire();
    }
  }
  
  /// <summary>
  /// Fires at most one tick per frame and keeps the remainder: a 2.5 s frame ticks once and carries
  /// 1.5, which ticks on the next frame.
  /// </summary>
  private void calcSecond() 
  {
    dtSecond += Time.deltaTime;
    
    if(dtSecond > 1f)
    {
      ccvSecond++;
      dtSecond = dtSecond - 1f;

      tickSecond();
    }
  }
  
  /// <summary>
  /// "n0" adds the culture's group separator and commas become dots, so 1234567 reads "1.234.567"
  /// where commas are used.
  /// </summary>
  public string numberFormat1(int _value) 
	{
  	return _value.ToString("n0").Replace(",",".");
  }
  
  public string numberFormat2(long _value) 
	{
  	return _value.ToString("n0").Replace(",",".");
  }
  
  public bool isMyTeam(int _TeamId) 
  {
    return (ccvTeamId == _TeamId); 
  }
  
  /// <summary>
  /// Requires an mbvStUnit on any non-null object passed in.
  /// </summary>
  public bool isMyVehicle(GameObject ppUnit) 
	{
  	if(ppUnit != null && ppUnit.GetComponent<mbvStUnit>().isDeployed) 
  	{
  	return true;
  	}
	  return false;
  }
  
  /// <summary>
  /// Random.Range(1,3) returns 1 or 2, so -1 and 1 are equally likely.
  /// </summary>
  public int getRandomSign() 
  {
  	int ret = 1;
    if(Random.Range(1, 3) == 1) ret = -1; 
    return ret;
  }
  
  public void setText1(string _Text) 
  {
  	txtText1.text = _Text;
  }

  /// <summary>
  /// Past 10000 characters, only the last 500 are kept, followed by a clipped marker.
  /// </summary>
  public void addLog(string _Log) 
  {
  	txtLog.text += "\n" + _Log;
  	if(txtLog.text.Length > 10000) 
  	{
	  	txtLog.text = txtLog.text.Substring(txtLog.text.Length - 500, 500);
	  	txtLog.text += "\n------- Clipped ----------";
  	}
  }
  
  /// <summary>
  /// Returns 1000000 as a far-away value when the object is missing.
  /// </summary>
  public float getDistToCam(GameObject goItem)
  {
   float ret = 1000000;
   if(goItem)
   {
    ret = Vector3.Distance(goItem.transform.position, Camera.main.transform.position);
   }
   return ret;
  }
  
  public float getDistToCamByPos(Vector3 vecPos)
  {
   return Vector3.Distance(vecPos, Camera.main.transform.position);
  }
  
  public float getDistToObj(GameObject goItem1, GameObject goItem2)
  {
   float ret = 1000000;
   if(goItem1 && goItem2)
   {
    ret = Vector3.Distance(goItem1.transform.position, goItem2.transform.position);
   }
   return ret;
  }


}
