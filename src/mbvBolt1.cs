/*
 * Drives one fired bolt. initComp sets range, power and speed from the type id the caller
 * assigned, and enableComp places the bolt and starts its flight. Update then moves it, steers it
 * toward goTarget and asks the core's unit manager to disable it once it passes its range or its
 * time. Triggers on environment objects end it, and triggers on units of another team apply its
 * fire power through the same manager. After disableComp, types 1b and 1c stop moving, and when
 * isDisTrail is set their trail fades before the object is destroyed.
 */
using UnityEngine;

public class mbvBolt1 : MonoBehaviour {

	public GameObject goCore;
	public mbvCore scrCore;
	public GameObject goSource;   // kenndi ateşleyen..
	public GameObject goTarget;
	public TrailRenderer trRenderer;

	public int ccvMissileTypeId = MissileType.NONE;
	
	public int ccvUnitId ;
	public int ccvTeamId;
	public bool isMe;

	public bool isGenerated;
	public bool isDestroyed;
	public bool isProcess;

	public bool isDisTrail;
	public int ccvDisTrailCount = 10;
	
	public float ccvSpeed;
	private float ccvSpdRotate1 = 0.5f;
	
	public int ccvFirePower;
	public int maxDistance;
	public Vector3 vecPosStart = new Vector3(0, 0, 0);

	public long tmcCreate;

	private Color tmpColor;

	// Use this for initialization
	void Start () {
		if (goCore != null) {
			scrCore = goCore.GetComponent<mbvCore>();

			tmcCreate = scrCore.ccvSecond;
		}
	} // func 

	public void initComp(bool _isMe)
	{

		isMe         = _isMe;

		// multFlag stays 1, so every type's fire power equals its base number.
		int multFlag = 1;

		// These defaults remain for any type not matched below, such as NONE.
		maxDistance = 60;
		ccvFirePower = 15;
		ccvSpeed = 80;

		if (this.ccvMissileTypeId == MissileType.BOLT_1a)
		{
			maxDistance = 60;
			ccvFirePower = 15 * multFlag;
			ccvSpeed = 80;
		} else if (this.ccvMissileTypeId == MissileType.BOLT_1b)
		{
			maxDistance = 60;
			ccvFirePower = 80 * multFlag;
			ccvSpeed = 40;

			trRenderer = gameObject.GetComponentInChildren<TrailRenderer>();
		} else if (this.ccvMissileTypeId == MissileType.BOLT_1c)
		{
			maxDistance = 80;
			ccvFirePower = 300 * multFlag;
			ccvSpeed = 35;
			
			trRenderer = gameObject.GetComponentInChildren<TrailRenderer>();
		}
		

	} // func 
	
	// Update is called once per frame
	void Update () {

		// Moves ccvSpeed units per second along its facing. For example, type 1a at 80 passes its
		// 60 range in about 0.75 s, while 1c at 35 needs about 2.3 s for its 80, inside the
		// 3-second limit.
		if (isProcess) {

			// **** Move
			transform.position += transform.forward * wDt(ccvSpeed);
			
			// **** Check Reach to max distance..
			if (getDistToSource() > maxDistance) {

				scrCore.theUnitMain.disableMis(this.gameObject);
			}
			else if (getDistToTarget() < 1f) {
				
			}
			else if (scrCore.getSecodDif(tmcCreate) > 3) {				
				
				scrCore.theUnitMain.disableMis(this.gameObject);
			}

			if (goTarget) {
				Vector3 vecTar =  goTarget.transform.position - transform.position;
				Quaternion vecTarQua = Quaternion.LookRotation(vecTar);
				// Slerps by 2 times deltaTime each frame, so at 60 fps the bolt turns about 3% of
				// the remaining angle toward the target per frame.
				transform.rotation = Quaternion.Slerp(transform.rotation, vecTarQua, wDt(ccvSpdRotate1 * 4));
			}
		} // if

		if (isDisTrail) {

			tmpColor = trRenderer.materials[0].GetColor("_TintColor");
			
			// Alpha drops by 0.6 per second, so a trail starting at alpha 1 fades out in about 1.7
			// s.
			tmpColor.a = tmpColor.a - wDt(0.6f);
			trRenderer.materials[0].SetColor("_TintColor", tmpColor);

			if (tmpColor.a <= 0) {

				scrCore.destroyObj(this.gameObject);
			}

		} // if

	} // func 

	
	
	public void enableComp(Vector3 ppPos, Quaternion ppRot)
	{
		vecPosStart = ppPos;
		// The 3 seconds count from each enable; Start runs only once, for the first.
		if (goCore != null) {
			tmcCreate = goCore.GetComponent<mbvCore>().ccvSecond;
		}
		gameObject.transform.position = ppPos;
		gameObject.transform.rotation = ppRot;

		isDestroyed  = false;
		isGenerated  = true; 
        isProcess    = true; 

		gameObject.SetActive(true);
		

	} // func 

	public void disableComp()
	{

		// Type 1a keeps its flags here; only 1b and 1c stop flying and are marked destroyed.
		if (ccvMissileTypeId == MissileType.BOLT_1b || ccvMissileTypeId == MissileType.BOLT_1c) {
			isDestroyed = true; 
			isProcess = false;
		}

	} // func 



	void OnCollisionEnter(Collision collision) {

		if (goCore) {
			scrCore.theUnitMain.disableMis(this.gameObject);
		}

	}


	// ******** ON TRGIGER
	void OnTriggerEnter(Collider other) {

		if (other != null && other.gameObject != null) {

			// The shooter is matched by object name, not by reference.
			bool isShooter = false;
			if (goSource != null) {
				if (other.gameObject.name == goSource.name) {
					isShooter = true;
				} // if 
			} // if 			

			if (isEnv(other.gameObject)) {				
				// **** ENV..

				scrCore.theUnitMain.disableMis(this.gameObject);
				
			} // if 
			else if (isUnit(other.gameObject) && !isShooter) {

				bool bpHit = true;

				if (goSource != null && other.gameObject != null) {

					try
					{
						if (scrCore.isUnit(other.gameObject))
						{
							// A unit on the shooter's team is not hit. If this lookup throws, the
							// catch logs and bpHit stays true, so the hit still lands.
							if (other.gameObject.GetComponent<mbvStUnit>().ccvTeamId == goSource.GetComponent<mbvStUnit>().ccvTeamId)
							{
								bpHit = false;
							}
						}

					}
					catch
					{
						addLog("CAtch Bold.Ontrgger");
					}
				} // if 
				
				if (bpHit) { // *** other Team Only...

					// **** Unit Clolide..
					// ***** Hit another unit..
					scrCore.theUnitMain.hitUnit(goSource, other.gameObject, this.gameObject, ccvFirePower);
					scrCore.theUnitMain.disableMis(this.gameObject);
				}

			} // if 
		} // End if 



	} // void OnTriggerEnter 


	private bool isUnit(GameObject goItem) {
		// A Unity object converts to false when the component is missing, so this tests for an
		// mbvStUnit on the object.
		return (goItem.GetComponent<mbvStUnit>()) ? true : false;
	} // func 

	private bool isEnv(GameObject goItem) {
		return (goItem.GetComponent<mbvStEnv>()) ? true : false;
	} // func 


	private float getDistToSource()
	{
		
		// Measured from the position given to enableComp, not from the shooter's current position.
		return Vector3.Distance(vecPosStart, transform.position);
	}
	
	private float getDistToTarget()
	{
		float vvDist = 1000000;
		if (goTarget) {
			vvDist = Vector3.Distance(goTarget.transform.position, transform.position);
		}
		return vvDist;
	} // func 


	private void addLog(string _LogMsg)
	{
		if (goCore) {
			goCore.GetComponent<mbvCore>().addLog(_LogMsg);
		}
	} // func 

	private float wDt(float _Value)
	{
		return _Value * Time.deltaTime;
	} // end func wDt


} // cls
