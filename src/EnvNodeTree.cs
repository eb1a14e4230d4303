/*
 * Data for one tree placement: type, owning segment, world position, angle, and whether a scene
 * object currently shows it.
 */
using UnityEngine;

public class EnvNodeTree
{
	public int ccvTreeId;
	public int ccvEnvTypeId = EnvType.NONE;
	public int ccvSegX;
	public int ccvSegZ;
	public float ccvPosX;
	public float ccvPosZ;
	public int ccvAngle;
	public bool isVisDeployed;
	
	public EnvNodeTree(int _TreeId, int _EnvTypeId, int _SegX, int _SegZ, float _PosX, float _PosZ, int _Angle) {
		ccvTreeId = _TreeId;
		ccvEnvTypeId = _EnvTypeId;
		ccvSegX = _SegX;
		ccvSegZ = _SegZ;
		ccvPosX = _PosX;
		ccvPosZ = _PosZ;
		ccvAngle = _Angle;
	}
}
