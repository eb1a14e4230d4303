using UnityEngine;

public class mbvEnv_Stain1 : mbvStEnv
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isActive && scrCore && gameObject.activeSelf) {
			if(Time.time > nxtCheckDist || nxtCheckDist == 0) {
				nxtCheckDist = Time.time + rtvCheckDist;
				vvDisToCam = scrCore.getDistToCam(gameObject);
				// Beyond 120 units the stain returns to the pool. This is wider than its deploy
				// radius of 80.
				if(vvDisToCam > 120) {
					scrCore.theEnvMain.disableEnv(gameObject);
				}
			}
		}
	}
}
