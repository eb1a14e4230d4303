/*
 * Holds one base point: where it stands, which team and unit kind it spawns, and its unit
 * counters. curUnitCount, genUnitCount and tmcTempStop start at zero. AiCore raises the counts on
 * each spawn and uses tmcTempStop, where 0 means no pause, to hold spawning after a full batch.
 */
using UnityEngine;

public class BasePoint
{
	public int ccvBasePointId;
	public int ccvBasePointLevelId;
	
	public int ccvTeamId;
	public int ccvRadius;
	public int ccvUnitKindId;
	
	public Vector3 vecPos;
	
	public bool isDefault;
	
	public bool isSpawn;
	public long tmcTempStop;

	public int maxUnitCount;
	public int curUnitCount;
	public int genUnitCount;
	public int desUnitCount;

	
	public BasePoint(int _BasePointId, int _BasePointLevelId, int _TeamId, int _UnitKindId, int _Radius, Vector3 _vecPos, bool _isDefault,bool _isSpawn, int _maxUnitCount)
	{
		this.ccvBasePointId = _BasePointId;
		this.ccvBasePointLevelId = _BasePointLevelId;
		
		this.ccvTeamId = _TeamId;

		this.ccvUnitKindId = _UnitKindId;
		
		this.ccvRadius = _Radius;
		
		this.vecPos = _vecPos;
		
		this.isDefault = _isDefault;
		this.maxUnitCount = _maxUnitCount;

		this.isSpawn = _isSpawn;
	}
	
}
