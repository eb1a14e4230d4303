/*
 * Mini-map version of the unit markers: genItem makes a team marker under this panel, and tickComp
 * places every unit's marker around the deployed unit.
 */
using UnityEngine;
using UnityEngine.UI;

public class mbvMiniMap : MonoBehaviour {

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

	public void setItemPos(GameObject goItem) 
	{
		// Without a deployed unit, the markers are left where they are.
		if (scrCore.goDeployed) {

			mbvStUnit stUnit = goItem.GetComponent<mbvStUnit>();

			// The scale is 2 here; a unit 4 along x and -2 along z from the deployed unit sits at
			// (8, -4).
			vecTmpPos.x =  (-scrCore.goDeployed.transform.position.x + goItem.transform.position.x) * 2;
			vecTmpPos.y =  (-scrCore.goDeployed.transform.position.z + goItem.transform.position.z) * 2;
			vecTmpPos.z =  0;

			// Marker rotation follows the unit's yaw with its sign flipped.
			vvQua = Quaternion.Euler(0, 0, -goItem.transform.eulerAngles.y);

			stUnit.goMiniMapItem.transform.localPosition = vecTmpPos;
			stUnit.goMiniMapItem.transform.rotation = vvQua;

		} // if 
	} // func 

	public GameObject genItem(GameObject goItem) 
	{

		mbvStUnit stUnit = goItem.GetComponent<mbvStUnit>();
		GameObject goReturn = null;
		Quaternion vvQua    = Quaternion.Euler(0, 0, 0);

		// Markers are larger than on the full map: 0.6 for friends and 0.4 for enemies.
		if (stUnit.ccvTeamId == 1) {
			goReturn = Instantiate(pnlItem_Friend01, new Vector3(0, 0, 0), vvQua) as GameObject;
			goReturn.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
		}
		else if (stUnit.ccvTeamId == 2) {
			goReturn = Instantiate(pnlItem_Enemy01, new Vector3(0, 0, 0), vvQua) as GameObject;
			goReturn.transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
		} // if 

		goReturn.transform.SetParent(gameObject.transform);
		goReturn.transform.localPosition = new Vector3(0, 0, 0); 

		return goReturn;
		
	} // func 
	
} // cls
