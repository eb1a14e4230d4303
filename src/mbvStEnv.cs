/*
 * Base for spawned scenery objects. It holds what EnvMain writes at spawn: core reference, unique
 * env id, type, segment and record id. It also holds the distance-check timer and scratch values
 * used by subclass Update methods.
 */
using UnityEngine;

public abstract class mbvStEnv : MonoBehaviour
{
	public GameObject goCore;
	public mbvCore scrCore;
	public int ccvEnvId;
	/// <summary>
	/// Id of the EnvNode record this object shows, or 0 after release.
	/// </summary>
	public int ccvEnvNodeId;
	public int ccvEnvTypeId = EnvType.NONE;
	public string ccvEnvTypeCode  = string.Empty;
	public int ccvSegX;
	public int ccvSegZ;
	protected float nxtCheckDist;
	protected float rtvCheckDist = 2f;
	protected float vvDisToCam;
	public bool isActive;
	protected Vector3 relativePos;
	protected Quaternion rotLook;
	
	/// <summary>
	/// Needs goCore and ccvEnvTypeId set first, as genEnv does; unmatched types keep the empty
	/// code.
	/// </summary>
	public void initComp() {
		scrCore = goCore.GetComponent<mbvCore>();
		
		if(ccvEnvTypeId == EnvType.TREE_1a) ccvEnvTypeCode = "Tree1a";
		if(ccvEnvTypeId == EnvType.TREE_1b) ccvEnvTypeCode = "Tree1b";
		if(ccvEnvTypeId == EnvType.BUSH_1a) ccvEnvTypeCode = "Bush1a";
		if(ccvEnvTypeId == EnvType.GRASS_1a) ccvEnvTypeCode = "Grass1a";
		if(ccvEnvTypeId == EnvType.GRASS_1b) ccvEnvTypeCode = "Grass1b";
		if(ccvEnvTypeId == EnvType.STAIN_1a) ccvEnvTypeCode = "Stain1a";
		if(ccvEnvTypeId == EnvType.STAIN_1b) ccvEnvTypeCode = "Stain1b";
		if(ccvEnvTypeId == EnvType.STAIN_1c) ccvEnvTypeCode = "Stain1c";
		if(ccvEnvTypeId == EnvType.ROCK_1a) ccvEnvTypeCode = "Rock1a";
		if(ccvEnvTypeId == EnvType.ROCK_1b) ccvEnvTypeCode = "Rock1b";
	}
	
	/// <summary>
	/// An env id of 12 with type TREE_1a gives "env_12_Tree1a".
	/// </summary>
	public void setName() {
		name = "env_"+ccvEnvId+"_"+ccvEnvTypeCode;
	}
}
