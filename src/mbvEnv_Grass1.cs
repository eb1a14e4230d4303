using UnityEngine;

public class mbvEnv_Grass1 : mbvStEnv
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isActive && scrCore && gameObject.activeSelf) {
			// Checks at most every rtvCheckDist seconds. A zero nxtCheckDist makes the first check
			// run at once.
			if(Time.time > nxtCheckDist || nxtCheckDist == 0) {
				nxtCheckDist = Time.time + rtvCheckDist;
				vvDisToCam = scrCore.getDistToCam(gameObject);
				// Beyond 50 units the grass returns to the pool. This is wider than the deploy
				// radius of 40.
				if(vvDisToCam > 50) {
					scrCore.theEnvMain.disableEnv(gameObject);
				}
			}
		}
	}
}
