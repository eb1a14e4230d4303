/*
 * Full map panel: genItem creates a team marker under the panel, and tickComp moves every unit's
 * marker to its place relative to the deployed unit.
 */
using UnityEngine;
using UnityEngine.UI;

public class mbvMap : MonoBehaviour {

	public GameObject goCore;
	public mbvCore scrCore;
	public GameObject pnlItem_Enemy01;
	public GameObject pnlItem_Friend01;

	private Vector3 vecTmpPos = new Vector3(0, 0, 0);
	private Quaternion vvQua = Quaternion.Euler(0, 0, 0);

	public void initComp()
	{
		scrCore = goCore.GetComponent<mbvCore>();
	}

	public void tickComp()
	{
		for (int i = 0; i < scrCore.theUnitMain.arrUnits.Count; i++) {

			GameObject goItem = scrCore.theUnitMain.arrUnits[i] as GameObject;

			setItemPos(goItem);

		} // for 
	}

	public void click_Open()
	{
		gameObject.SetActive(true);
	} // func 

	public void click_Close()
	{
		gameObject.SetActive(false);
	} // func 


	public void setItemPos(GameObject goItem) 
	{
		// Without a deployed unit, markers keep their last position.
		if (scrCore.goDeployed) {
			mbvStUnit stUnit = goItem.GetComponent<mbvStUnit>();

			// World x and z offsets from the deployed unit, times 1.5, become panel x and y; a
			// unit 4 along x and -2 along z gives (6, -3).
			vecTmpPos.x =  (-scrCore.goDeployed.transform.position.x + goItem.transform.position.x) * 1.5f;
			vecTmpPos.y =  1 * (-scrCore.goDeployed.transform.position.z + goItem.transform.position.z) * 1.5f;
			vecTmpPos.z =  0;

			// The yaw's sign is flipped so the marker turns the way the unit faces, seen from
			// above.
			vvQua = Quaternion.Euler(0, 0, -goItem.transform.eulerAngles.y);

			stUnit.goMapItem.transform.localPosition = vecTmpPos;
			stUnit.goMapItem.transform.rotation = vvQua;

		} // if 
	} // func 



	public GameObject genItem(GameObject goItem) 
	{

		mbvStUnit stUnit = goItem.GetComponent<mbvStUnit>();
		GameObject goReturn = null;
		Quaternion vvQua    = Quaternion.Euler(0, 0, 0);

		// Friends get the friend prefab at scale 0.4, enemies the enemy prefab at 0.2.
		if (stUnit.ccvTeamId == 1) {
			goReturn = Instantiate(pnlItem_Friend01, new Vector3(0, 0, 0), vvQua) as GameObject;
			goReturn.transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
		}
		else if (stUnit.ccvTeamId == 2) {
			goReturn = Instantiate(pnlItem_Enemy01, new Vector3(0, 0, 0), vvQua) as GameObject;
			goReturn.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
		} // if 

		goReturn.transform.SetParent(gameObject.transform);
		goReturn.transform.localPosition = new Vector3(0, 0, 0); 

		return goReturn;
		
	} // func 
	
} // cls
