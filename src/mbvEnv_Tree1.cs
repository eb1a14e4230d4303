/*
 * Every two seconds, checks the tree's distance to the camera. Beyond 250 units it releases itself
 * to EnvMain's pool; otherwise it shows goPoly1 under 30 units and goPoly2 from 30 on. While
 * goPoly2 is shown, both children turn to face the main camera.
 */
using UnityEngine;

public class mbvEnv_Tree1 : mbvStEnv
{
	public GameObject goPoly1;
	public GameObject goPoly2;
	
	// Use this for initialization
	void Start () {
		goPoly1.SetActive(false);
		goPoly2.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(isActive && scrCore && gameObject.activeSelf) {
			// A zero nxtCheckDist forces a check on the first active frame.
			if(Time.time > nxtCheckDist || nxtCheckDist == 0) {
				nxtCheckDist = Time.time + rtvCheckDist;
				vvDisToCam = scrCore.getDistToCam(gameObject);
				if(vvDisToCam > 250) {
					scrCore.theEnvMain.disableEnv(gameObject);
				}
				else if(vvDisToCam < 30 && !goPoly1.activeSelf) {
					goPoly1.SetActive(true);
					goPoly2.SetActive(false);
				}
				else if(vvDisToCam >= 30 && !goPoly2.activeSelf) {
					goPoly1.SetActive(false);
					goPoly2.SetActive(true);
				}
			}
			
			// LookAtCamera
			if(goPoly2.activeSelf) {
				relativePos = Camera.main.transform.position - transform.position;
				rotLook = Quaternion.LookRotation(relativePos);
				// Zeroing x and z leaves only the turn about the vertical axis, so the model stays
				// upright.
				rotLook.x = 0;
				rotLook.z = 0;
				goPoly2.transform.rotation = rotLook;
				goPoly1.transform.rotation = rotLook;
			}
		}
	}
}
