/*
 * Data for one stain placement: type, owning segment, world position, angle, and whether a scene
 * object currently shows it.
 */
using UnityEngine;

public class EnvNodeStain
{
	public int ccvStainId;
	public int ccvEnvTypeId = EnvType.NONE;
	public int ccvSegX;
	public int ccvSegZ;
	public float ccvPosX;
	public float ccvPosZ;
	public int ccvAngle;
	public bool isVisDeployed;
	
	public EnvNodeStain(int _StainId, int _EnvTypeId, int _SegX, int _SegZ, float _PosX, float _PosZ, int _Angle) {
		ccvStainId = _StainId;
		ccvEnvTypeId = _EnvTypeId;
		ccvSegX = _SegX;
		ccvSegZ = _SegZ;
		ccvPosX = _PosX;
		ccvPosZ = _PosZ;
		ccvAngle = _Angle;
	}
}
