/*
 * Runs one team: it spawns units at the team's base points through the core's unit manager, and it
 * keeps the team's money and three other counters. It refreshes the matching UI text only when the
 * team is the player's. The constructor caches goCore's mbvCore component in scrCore, and the
 * spawning and counter methods read it from there. addFirsts fills the team's non-spawn bases in
 * one go. For a non-player team with spawning on, tickAi tops up spawn bases and pauses each base
 * for a while after every full batch. Both routes go through addUnitByBasePoint, which updates the
 * base's counters.
 */
using UnityEngine;

public class AiCore
{
	public GameObject goCore;
	public GameObject goUnit_Flag1;
	public mbvCore scrCore;

	public int ccvTeamId;
	public int ccvBaseX;
	public int ccvBaseZ;
	public int ccvAngle;
	public bool ccvIsSpawn;
	
	/// <summary>
	/// Goes up by one on every tickAi call, whichever team this is.
	/// </summary>
	public int ccvTickCount;
	
	/// <summary>
	/// These are the starting values of the four counters. The set, add and dec methods below
	/// change them with no floor or ceiling, so dec can take them below zero.
	/// </summary>
	public int ccvMoney1 = 60;
	public int ccvMis1 = 300;
	public int ccvMis2 = 5;
	public int ccvMis3 = 30;
	
	public int ccvIncMoney = 4;

	public int ccvCost_Land1 = 20;


	public AiCore(GameObject _goCore ,int _TeamId, int _BaseX, int _BaseZ, int _Angle, bool _IsSpawn)
	{
		this.goCore = _goCore;
		this.ccvTeamId = _TeamId;
    	this.ccvBaseX = _BaseX;
    	this.ccvBaseZ = _BaseZ;
    	this.ccvAngle = _Angle;
		this.ccvIsSpawn = _IsSpawn;

		this.scrCore = this.goCore.GetComponent<mbvCore>();
		
		if (this.ccvIsSpawn)
		{
		}
	}
	
	/// <summary>
	/// Gives every non-spawn base of this team maxUnitCount units at once; a base with maxUnitCount
	/// 3 gets three addUnitByBasePoint calls. The team test sits inside the inner loop, so other
	/// bases still loop but add nothing.
	/// </summary>
	public void addFirsts()
	{
		for(int i=0; i < this.scrCore.arrBasePoints.Count; i++)
		{
			BasePoint tempBase = this.scrCore.arrBasePoints[i] as BasePoint;
			for(int j=0; j < tempBase.maxUnitCount; j++)
			{
				if (!tempBase.isSpawn && tempBase.ccvTeamId == this.ccvTeamId) 
				{
					this.addUnitByBasePoint(tempBase);
				}
			}
		}
	}

	/// <summary>
	/// For the player's team this only moves the counter. For other teams with spawning on, each
	/// own spawn base that is below its cap and within 100 of the camera gets one unit per tick. A
	/// base whose tmcTempStop is set gets none until getSecodDif reports more than 60, and the tick
	/// that clears the stop still adds nothing.
	/// </summary>
	public void tickAi(){
		this.ccvTickCount++;

		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{

		}
		else
		{
			if(this.ccvIsSpawn)
			{
				for(int i=0; i < this.scrCore.arrBasePoints.Count; i++)
				{
					BasePoint basePoint = this.scrCore.arrBasePoints[i] as BasePoint;
					
					if(basePoint.isSpawn && basePoint.ccvTeamId == this.ccvTeamId)
					{
						if(basePoint.curUnitCount < basePoint.maxUnitCount  && this.scrCore.getDistToCamByPos(basePoint.vecPos) <= 100)
						{
							if(basePoint.tmcTempStop > 0 )
							{
								if(this.scrCore.getSecodDif(basePoint.tmcTempStop ) > 60)
								{
									basePoint.tmcTempStop = 0;
								}
							}
							else
							{
								this.addUnitByBasePoint(basePoint);
							}
						}
					}
				}
			}
		}

	}
	
	/// <summary>
	/// Asks the unit manager for a land unit at the base's position, facing ccvAngle with the sign
	/// from getSignByAngle. The counters go up only when a unit comes back; Unity's object test
	/// also treats a destroyed object as missing.
	/// </summary>
	public void addUnitByBasePoint(BasePoint basePoint)
	{
		GameObject goNewItem;
		goNewItem = this.scrCore.theUnitMain.genUnitByBasePoints(basePoint.ccvBasePointLevelId, basePoint.ccvBasePointId, this.ccvTeamId, UnitTypes.LAND_MOBILE, basePoint.ccvUnitKindId, basePoint.vecPos.x, basePoint.vecPos.z, this.ccvAngle , this.getSignByAngle());

		if (goNewItem)
		{
			basePoint.curUnitCount++;
			basePoint.genUnitCount++;

			// Every maxUnitCount-th generated unit starts a pause by storing the current second;
			// with a cap of 4, the 4th, 8th and 12th units each do. A stored second of 0 reads as
			// no pause.
			if (basePoint.genUnitCount % basePoint.maxUnitCount == 0)
			{
				basePoint.tmcTempStop = this.scrCore.ccvSecond;
			}


			// Only the player's units are deployed here, and the player's own vehicle becomes the
			// UI's source object.
			if (this.scrCore.isMyTeam(this.ccvTeamId) )
			{
				this.scrCore.theUnitMain.deployUnit(goNewItem);
				
				
				if (this.scrCore.isMyVehicle(goNewItem) )
				{
					this.scrCore.scrUi.goSource = goNewItem;
				}
			}
		}

	}

	/// <summary>
	/// Team 1 maps to -1 and every other team to 1. getSignByAngle does the same for an angle of
	/// exactly 180, so 179 still gives 1.
	/// </summary>
	public int getSignByTeamId()
	{
		if (this.ccvTeamId == 1)
		{
			return -1;
		}
		
		return 1;
	}
	public int getSignByAngle()
	{
		if (this.ccvAngle == 180)
		{
			return -1;
		}
		
		return 1;
	}
	
	/// <summary>
	/// In every child with a renderer, recolours each material with the given instance name to this
	/// team's colour. Renderer.materials hands back per-renderer instances, which is why the name
	/// carries the instance suffix.
	/// </summary>
	private void analyzeMaterials(GameObject goSource)
	{
		Transform[] trChildren;
	
		trChildren = goSource.GetComponentsInChildren<Transform>();
		
		foreach	(Transform trChild in trChildren)
		{
			GameObject goChild = trChild.gameObject;
		
			if (goChild.GetComponent<Renderer>() != null)
			{
				foreach (Material tempMat1 in goChild.GetComponent<Renderer>().materials)
				{
					if (tempMat1.name == "mtColor_Blue (Instance)")
					{
						tempMat1.color = this.getColorByTeamId(this.ccvTeamId);
					}
				}
			}
		}

	}
	
	/// <summary>
	/// Team 1 gets the second colour, and any other team id gets the first.
	/// </summary>
	private Color getColorByTeamId(int _TeamId)
	{
		Color colTemp = new Color(0.6039216f,0.06274509f,0.06274509f,1);
		
		if(_TeamId == 1)
		{
			colTemp = new Color(0.06274509f,0.1882353f,0.6039216f,1);
		}
		
		return colTemp;
	}


	/// <summary>
	/// Returns 0 when goCore is missing or destroyed.
	/// </summary>
	protected long getSec()
	{
		if (this.goCore)
		{
			return this.goCore.GetComponent<mbvCore>().ccvSecond;
		}
		
		return 0;
	}
	
	public void setMoney1(int _value)
	{
		this.ccvMoney1 = _value;
		
		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{
			this.scrCore.scrUi.refreshTxtMoney1();
		}
		
	}
	public void addMoney1(int _value)
	{
		this.ccvMoney1 += _value;
		
		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{
			this.scrCore.scrUi.refreshTxtMoney1();
		}
	}

	public void decMoney1(int _value)
	{
		this.ccvMoney1 -= _value;
		
		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{
			this.scrCore.scrUi.refreshTxtMoney1();
		}
	}

	public void setMis1(int _value)
	{
		this.ccvMis1 = _value;
		
		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{
			this.scrCore.scrUi.refreshTxtMis1Count();
		}
		
	}
	public void addMis1(int _value)
	{
		this.ccvMis1 += _value;

		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{
			this.scrCore.scrUi.refreshTxtMis1Count();
		}
	}
	
	public void decMis1(int _value)
	{
		this.ccvMis1 -= _value;

		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{
			this.scrCore.scrUi.refreshTxtMis1Count();
		}
	}

	public void setMis2(int _value)
	{
		this.ccvMis2 = _value;
		
		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{
			this.scrCore.scrUi.refreshTxtMis2Count();
		}
		
	}
	public void addMis2(int _value)
	{
		this.ccvMis2 += _value;
		
		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{
			this.scrCore.scrUi.refreshTxtMis2Count();
		}
	}
	
	public void decMis2(int _value)
	{
		this.ccvMis2 -= _value;
		
		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{
			this.scrCore.scrUi.refreshTxtMis2Count();
		}
	}

	
	
	public void setMis3(int _value)
	{
		this.ccvMis3 = _value;
		
		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{
			this.scrCore.scrUi.refreshTxtMis3Count();
		}
		
	}
	public void addMis3(int _value)
	{
		this.ccvMis3 += _value;
		
		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{
			this.scrCore.scrUi.refreshTxtMis3Count();
		}
	}
	
	public void decMis3(int _value)
	{
		this.ccvMis3 -= _value;
		
		if (this.scrCore.isMyTeam(this.ccvTeamId) )
		{
			this.scrCore.scrUi.refreshTxtMis3Count();
		}
	}

	
	/// <summary>
	/// Returns the core's current second minus the given one, or 0 when goCore is missing.
	/// </summary>
	protected long getSecDif(long _sec)
	{
		if (this.goCore)
		{
			return this.goCore.GetComponent<mbvCore>().ccvSecond - _sec;
		}
		
		return 0;
	}

	/// <summary>
	/// Scales a per-second amount to this frame; 10 at a 0.02 s frame gives 0.2.
	/// </summary>
	protected float wDt(float _Value)
	{

		return _Value * Time.deltaTime;
		
	}

}
