/*
 * Keeps the list of live units and runs their life in a match: spawning them at free spots near a
 * base point, choosing and dropping targets, applying hits, and removing destroyed units. Spawning
 * goes findEmptyPoint, then isEmptyPointFounded, then genUnit, which instantiates a prefab through
 * the core component, sets up its mbvStUnit, adds map items and registers it in arrUnits. Combat
 * goes through hitUnit, which either triggers retaliation or handles destruction: loot, base-point
 * counters, clearing other units' targets, removal from arrUnits and win/loss status. checkTarget
 * is a pass over arrUnits that keeps, drops or picks targets. The deployed unit, base points, UI
 * and game-over status live on the core object and are shared through scrCore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
			
public class UnitMain 
{
	public GameObject			goCore;
	public mbvCore				scrCore;
	public Camera				camera;
	/// <summary>
	/// Holds every unit created by genUnit; hitUnit removes destroyed ones. Every scan over it
	/// reads mbvStUnit from each entry.
	/// </summary>
	public ArrayList			arrUnits = new ArrayList();
	public ArrayList			arrDisMissiles = new ArrayList();
	/// <summary>
	/// Unit, missile and explosion counters are incremented before use, so the first id handed out
	/// is 1.
	/// </summary>
	public int					ccvLastUnitId;
	public int					ccvLastMissileId;
	public int					ccvLastExplosionId;
	public int					ccvLootId;
	/// <summary>
	/// Sentinel x value that findEmptyPoint returns when no free spot is found; isEmptyPointFounded
	/// compares against it.
	/// </summary>
	private float 				ccvEmptyPointDefaultValue = -100000000;
	
	/// <summary>
	/// goCore must carry an mbvCore component, which is cached here for all later calls.
	/// </summary>
	public UnitMain(GameObject _goCore, Camera _camera)
	{
		goCore = _goCore;
		camera = _camera;
		scrCore = goCore.GetComponent<mbvCore>();
	}
	
	/// <summary>
	/// Targeting units are held on a leash of twice ccvRangeTarget, or four times for units that
	/// cannot move. For example, a range of 20 gives 40 or 80. Beyond that the target is dropped.
	/// </summary>
	public void checkTarget()
	{
		for(int i=0; i<arrUnits.Count; i++)
		{
			GameObject primObj = arrUnits[i] as GameObject;
			mbvStUnit primScr = primObj.GetComponent<mbvStUnit>();
			if(primScr.isTargeted == true && primScr.goTarget != null)
			{
				float castRange = primScr.ccvRangeTarget * 2;
				if(primScr.isMoveEnable == false) castRange = primScr.ccvRangeTarget * 4;
				
				if(scrCore.getDistToObj(primObj, primScr.goTarget) > castRange)
					primObj.GetComponent<mbvStUnit>().disableTargeting();

				// isTargeted is read again because disableTargeting just above may have cleared
				// it. A unit still targeting but outside ccvHitRange has targetToObj called again
				// with the same target.
				if(primScr.isTargeted == true && scrCore.getDistToObj(primObj, primScr.goTarget) > primScr.ccvHitRange)
					primObj.GetComponent<mbvStUnit>().targetToObj(primScr.goTarget);
			}
			else if(scrCore.isUnitCanTarget(primObj) == true)
			{
				// Only enemies inside ccvRangeTarget are found; a null result leaves the unit
				// untargeted.
				GameObject newGo = findNearestEnemy(primObj); 
				if(newGo != null)
					primObj.GetComponent<mbvStUnit>().targetToObj(newGo);
			}
		}// for(int i=0; i<arrUnits.Count; i++)
	}
	
	/// <summary>
	/// Units that isUnitCanTarget accepts and that lie within 18 of the hit unit turn on the
	/// attacker if they are on another team. Immobile units respond only when they are the hit unit
	/// itself, matched by name.
	/// </summary>
	public void checkHitToUntargeted(GameObject goSource, GameObject goTarget)
	{
		for(int i=0; i<arrUnits.Count; i++)
		{
			GameObject primObj = arrUnits[i] as GameObject;

			if(goSource != null && primObj != null && 
			scrCore.isUnitCanTarget(primObj) == true && scrCore.getDistToObj(goTarget, primObj)<18 && 
			(primObj.GetComponent<mbvStUnit>().isMoveEnable == true || primObj.name == goTarget.name)
			)
			{
				if(primObj.GetComponent<mbvStUnit>().ccvTeamId != goSource.GetComponent<mbvStUnit>().ccvTeamId)
					primObj.GetComponent<mbvStUnit>().targetToObj(goSource);
			}
		}
	}
	
	/// <summary>
	/// hitUnit uses this count for the win check, counting land-mobile units of kind 5.
	/// </summary>
	public int getUnitCount(int _UnitTypeId, int _UnitKindId)
	{
		int cnt=0;
		
		for(int i=0; i<arrUnits.Count; i++)
		{
			GameObject primObj = arrUnits[i] as GameObject;
			mbvStUnit primScr = primObj.GetComponent<mbvStUnit>();
			if(primScr.ccvUnitTypeId == _UnitTypeId && primScr.ccvUnitKindId == _UnitKindId)
				cnt++;
		}
		
		return cnt;
	}
	
	/// <summary>
	/// Searches a ring of radius 7 around the base and returns null when no free point is found.
	/// </summary>
	public GameObject genFlag(int _TeamId, int _UnitTypeId, int _UnitKindId, float _Basex, float _BaseZ, int _Angle, int _Sign)
	{
		GameObject tmpObj = null;
		Vector3 pos = findEmptyPoint(_Basex, _BaseZ, 7, _Sign);
		
		if(isEmptyPointFounded(pos) == true)
		{
			tmpObj = genUnit(0, 0, _TeamId, _UnitTypeId, _UnitKindId, pos, _Angle);		
		}
		return tmpObj;
	}//genFlag()
	
	/// <summary>
	/// Radius 1 with sign 0 makes every probe angle 0, so the probes differ only by random jitter.
	/// Loot is kind 1 and has base point id 0.
	/// </summary>
	public GameObject genLoot(int _basePointLevelId, int _TeamId, float _Basex, float _BaseZ, int _Angle)
	{
		GameObject tmpObj = null;
		Vector3 pos = findEmptyPoint(_Basex, _BaseZ, 1, 0);
		
		if(isEmptyPointFounded(pos) == true)
		{
			tmpObj = genUnit(_basePointLevelId, 0, _TeamId, UnitTypes.LOOT, 1, pos, _Angle);		
		}
		return tmpObj;
	}//genLoot()

	/// <summary>
	/// Uses a ring of radius 12; _Sign chooses which side the angle sweep runs on.
	/// </summary>
	public GameObject genUnitByBasePoints(int _basePointLevelId, int _basePointId, int _TeamId, int _UnitTypeId, int _UnitKindId, float _Basex, float _BaseZ, int _Angle, int _Sign)
	{
		GameObject tmpObj = null;
		Vector3 pos = findEmptyPoint(_Basex, _BaseZ, 12, _Sign);
		
		if(isEmptyPointFounded(pos) == true)
		{
			tmpObj = genUnit(_basePointLevelId, _basePointId, _TeamId, _UnitTypeId, _UnitKindId, pos, _Angle);		
		}
		return tmpObj;
	}//genUnitByBasePoints()
	
	/// <summary>
	/// Makes up to three passes. Each pass starts at a random step and walks up to step 17, at an
	/// angle of j*10*_Sign degrees, so sign 1 covers 0 to 170 and sign -1 covers 0 to -170. That is
	/// at most 54 probes in all.
	/// </summary>
	public Vector3 findEmptyPoint(float _BaseX, float _BaseZ, int _MinRadius, int _Sign)
	{
		int i=0;
		while(i<3)
		{
			i++;
				
			// The int overload of Random.Range excludes the max, so this yields 0..17.
			int firstStep = UnityEngine.Random.Range(0, 18);
			for(int j=firstStep; j<18; j++)
			{
				// Each axis is jittered by 0 to 3 whole units in a random direction before the
				// ring offset is applied.
				float _X = _BaseX + (scrCore.getRandomSign() * UnityEngine.Random.Range(0, 4));
				float _Z = _BaseZ + (scrCore.getRandomSign() * UnityEngine.Random.Range(0, 4));
				Vector3 newPos = getAnglePos(
					_X, _Z, 
					_MinRadius, 
					j * 10 * _Sign
				);
				if(isEmptyPoint(newPos, "down", 2) == true)
				{ 
					// The first position isEmptyPoint accepts is returned, flattened to y 0. For
					// example, base (10,20), radius 12, j 9, sign 1 gives an angle of 90 and
					// roughly (10,32) before jitter.
					return new Vector3(newPos.x, 0, newPos.z); 
				}
			} //for(int j=firstStep; j<18; j++)
		}// while(i<3)
		return new Vector3(ccvEmptyPointDefaultValue, 0, 0);
		
	} //findEmptyPoint
	
	/// <summary>
	/// Sweeps a sphere of the given radius 3 units straight down from the point. The spot counts as
	/// free when there are no hits or every hit is tagged Ground or Stain.
	/// </summary>
	public bool isEmptyPoint(Vector3 _Pos, string _Dir, int _Radius)
	{
		Vector3 dir = new Vector3(0, -1, 0);
		RaycastHit[] hitInfos = Physics.SphereCastAll(
			_Pos,
			_Radius,
			dir,
			3
		);
		
		if(hitInfos.Length > 0)
		{
			for(int i=0; i<hitInfos.Length; i++)
			{
				RaycastHit hitInfo = hitInfos[i];
				if(hitInfo.collider.gameObject.tag != TagType.Ground && hitInfo.collider.gameObject.tag != TagType.Stain)
				{
					return false;
				}
			}
			
		}
		
		return true;
	}//isEmptyPoint()
	
	/// <summary>
	/// Because distOffset is 0, this reduces to base plus (cos θ·r, sin θ·r). For example, radius 7
	/// at 180 degrees gives base x minus 7 and the same z.
	/// </summary>
	public Vector3 getAnglePos(float _BaseX, float _BaseZ, int _Radius, float _Degree)
	{
		float dist = _Radius;
		float distOffset  = 0;
		float radian = toRadian(_Degree);
		
		float x =
			(Mathf.Cos(radian) * dist) - (Mathf.Sin(radian) * distOffset);
		float z =
			(Mathf.Sin(radian) * dist) + (Mathf.Cos(radian) * distOffset);

		return new Vector3(x + _BaseX, 0, z + _BaseZ);
	}
	
	public float toRadian(float _Degree) 
	{
		return _Degree * Mathf.PI / 180.0f;
	}
	
	/// <summary>
	/// Only x is compared, so a real point whose x equals the sentinel would read as not found.
	/// </summary>
	public bool isEmptyPointFounded(Vector3 _pos)
	{
		if(_pos.x == ccvEmptyPointDefaultValue)
			return false;
		
		return true;
	}

	/// <summary>
	/// Does nothing for non-units or a unit that is already deployed. Otherwise it clears the
	/// deploy flag on every unit before setting it on the new one.
	/// </summary>
	public void deployUnit(GameObject goSource)
	{
		if(scrCore.isUnit(goSource) == true && goSource.GetComponent<mbvStUnit>().isDeployed == false)
		{
			for(int i=0; i<arrUnits.Count; i++)
			{
				GameObject primObj = arrUnits[i] as GameObject;
				if(scrCore.isUnit(primObj) == true)
					primObj.GetComponent<mbvStUnit>().setDeploy(false);
			}//for(i

			camera.transform.localPosition = new Vector3(0, 2.9f, -4.5f);
			// With worldPositionStays false, the local offset set above is kept relative to the
			// new parent, placing the camera above and behind the unit.
			camera.transform.SetParent(goSource.transform, false);
			scrCore.goDeployed = goSource;
			scrCore.scrStUnit_Deployed = scrCore.goDeployed.GetComponent<mbvStUnit>();
			scrCore.scrStUnit_Deployed.setDeploy(true);
			
		}//if(goSource.GetComponent<mbvStUnit>().isDeployed == false)
	}//deployUnit
	
	/// <summary>
	/// The search starts at ccvRangeTarget, so only enemies strictly closer than that count.
	/// Inactive objects are skipped, and ties keep the earlier list entry.
	/// </summary>
	public GameObject findNearestEnemy(GameObject goSource)
	{
		int teamId = goSource.GetComponent<mbvStUnit>().ccvTeamId;
		int tmpId = 0;
		float minDist = goSource.GetComponent<mbvStUnit>().ccvRangeTarget;
		float nearestDist = minDist;
		GameObject nearestUnit = null;
		
		for(int i=0; i<arrUnits.Count; i++)
		{
			GameObject primObj = arrUnits[i] as GameObject;
			if(scrCore.isUnit(primObj) == true && primObj.activeSelf == true)
			{
				tmpId = primObj.GetComponent<mbvStUnit>().ccvTeamId;
				
				float dist = Vector3.Distance(goSource.transform.position, primObj.transform.position);
				
				if(teamId != tmpId && dist < nearestDist)
				{
					nearestDist = dist;
					nearestUnit = primObj;
				}
			}
		}//for(int i=0; i<arrUnits.Count; i++)
		
		return nearestUnit;
	}//findNearestEnemy() 

	/// <summary>
	/// Matches by name, so every unit whose target shares that name is cleared. hitUnit calls this
	/// before removing the unit, so no survivor keeps it as a target.
	/// </summary>
	public void disableAllTargeteds(GameObject goTarget)
	{
		for(int i=0; i<arrUnits.Count; i++)
		{
			GameObject primObj = arrUnits[i] as GameObject;
			
			if(scrCore.isUnit(primObj) == true && goTarget != null && primObj != null &&
			primObj.GetComponent<mbvStUnit>().goTarget != null && primObj.GetComponent<mbvStUnit>().isTargeted == true &&
			primObj.GetComponent<mbvStUnit>().goTarget.name == goTarget.name
			)
			{
				primObj.GetComponent<mbvStUnit>().disableTargeting();
			}
		}

	}//disableAllTargeteds()
	
	/// <summary>
	/// BOLT_1a missiles are destroyed at once. Other types are disabled and hidden, with isDisTrail
	/// set and a count of 10 left for the missile component.
	/// </summary>
	public void disableMis(GameObject _go)
	{
		mbvBolt1 scrMis = _go.GetComponent<mbvBolt1>();
		if(scrMis.ccvMissileTypeId == MissileType.BOLT_1a)
		{
			scrCore.destroyObj(_go);
		}
		else
		{
			scrMis.isDisTrail = true;
			scrMis.ccvDisTrailCount = 10;
			scrMis.disableComp();
			_go.GetComponentInChildren<MeshRenderer>().enabled = false;
		}
	}//disableMis()
	
	/// <summary>
	/// A hit from the same team deals 0 damage and calls prsCollisionToObj on the source instead. A
	/// null source deals full damage.
	/// </summary>
	public void hitUnit(GameObject goSource, GameObject goTarget, GameObject goMissile, int ppFirePower)
	{
		if(goTarget != null)
		{
			mbvStUnit scrTarget = goTarget.GetComponent<mbvStUnit>(); 
			mbvStUnit scrSource = null;

			int firePower = ppFirePower;
			
			if(goSource != null)
			{
				scrSource = goSource.GetComponent<mbvStUnit>();
				if(scrTarget.ccvTeamId == scrSource.ccvTeamId) //Is Friend
				{
					firePower = 0;
					scrSource.prsCollisionToObj(goTarget);
				}
			}
			
			scrTarget.decHealth(firePower); 
			
			// When the player's vehicle is the shooter, the second info panel follows the target
			// and is hidden once the target reaches 0 health.
			if(scrCore.isMyVehicle(goSource) == true)
			{
				scrCore.scrUi.goTarget = goTarget;
				scrCore.scrUi.refreshUnitInfo2();
				
				if(scrTarget.ccvHealth == 0)
					scrCore.scrUi.hideInfo(scrCore.scrUi.pnlUnitInfo2);
			}
			
			if(scrCore.isMyVehicle(goTarget) == true)
			{
				scrCore.scrUi.refreshUnitInfo1();
			}
			
			//Unit destroyed
			if(scrTarget.ccvHealth == 0)
			{
				// Money and experience are granted only for kills made by the player's vehicle.
				if(scrCore.isMyVehicle(goSource) == true)
				{
					//Gen Loot
					genLootMoney1(goTarget);
				}
				
				//Check for Player Flag
				bool isPlayerFlag = scrCore.isFlag(goTarget);
				
				//Player is lost - if loss his vehicle
				if(scrCore.isGameOver() == false && scrCore.isMyVehicle(goTarget) == true)
				{
					// The camera is unparented so it is no longer a child of the vehicle when the
					// vehicle is removed below.
					camera.transform.SetParent(null, false);
					scrCore.stGameOverStatus = "lost";
					scrCore.tmcGameOver = scrCore.ccvSecond;
				}

				if(scrCore.isFlag(goTarget) == true)
				{
					genLoot(scrTarget.ccvBasePointLevelId, scrTarget.ccvTeamId, (goTarget.transform.position.x+2), (goTarget.transform.position.z-2), 0);
				}
				
				if(scrTarget.ccvUnitTypeId == UnitTypes.LOOT)
				{
					// Destroying a loot unit heals the deployed unit by 150 and shows a tooltip
					// with that amount.
					int incVal = 150;
					if(scrCore.goDeployed != null)
					{
						scrCore.goDeployed.GetComponent<mbvStUnit>().incHealth(incVal);
						scrCore.scrUi.refreshUnitInfo1();
					}
					
					scrCore.scrUi.showToolTip1(1, 3, LangTexts.getLangText("TTip_Healt").Replace("{0}", scrCore.numberFormat1(incVal)));
				}
				
				scrCore.destroyObj(scrTarget.goMiniMapItem);
				scrCore.destroyObj(scrTarget.goMapItem);
				basePointUnitDestroyed(scrTarget.ccvBasePointId);
				
				disableAllTargeteds(goTarget);
				genExplosion(1, goTarget.transform.position, goTarget.transform.rotation);
				arrUnits.Remove(goTarget);
				scrCore.destroyObj(goTarget);
				scrCore.scrUi.scrIndicator.hideComp();	
				
				//Player won
				if(scrCore.isGameOver() == false && isPlayerFlag == true && getUnitCount(UnitTypes.LAND_MOBILE, 5) == 0)
				{
					scrCore.stGameOverStatus = "won";
					scrCore.tmcGameOver = scrCore.ccvSecond;
				}
				
			}//if(scrTarget.ccvHealth == 0)
			else //Yes, it is damaged but it was not destroyed 
			{
				scrTarget.checkTargetForHitted(goSource);
				checkHitToUntargeted(goSource, goTarget);
				// On a non-lethal hit the small explosion is placed at the missile, so goMissile
				// must be set on this path.
				genExplosion(2, goMissile.transform.position, goMissile.transform.rotation);
			}
		}//if(goTarget != null)
	}//hitUnit()

	/// <summary>
	/// curUnitCount is floored at 0. Every maxUnitCount-th destruction stamps tmcTempStop with the
	/// current second; with a max of 4 that happens on the 4th, 8th and so on. Units with base
	/// point id 0 affect base point 0 if one exists.
	/// </summary>
	public void basePointUnitDestroyed(int _basePointId)
	{
		BasePoint tmp = getBasePoint(_basePointId);
		
		if(tmp != null)
		{
			tmp.curUnitCount--;
			tmp.desUnitCount++;
			
			if(tmp.curUnitCount < 0)
				tmp.curUnitCount = 0;

			if(tmp.desUnitCount%tmp.maxUnitCount == 0)
				tmp.tmcTempStop = scrCore.ccvSecond;
		}
	}
	
	/// <summary>
	/// Linear search by id; returns null when there is no match. getBasePointLevel works the same
	/// way.
	/// </summary>
	public BasePoint getBasePoint(int _basePointId)
	{
		for(int i=0; i<scrCore.arrBasePoints.Count; i++)
		{
			if((scrCore.arrBasePoints[i] as BasePoint).ccvBasePointId == _basePointId)
				return scrCore.arrBasePoints[i] as BasePoint;
		}

		return null;
	}
	
	public BasePointLevel getBasePointLevel(int _basePointLevelId)
	{
		for(int i=0; i<scrCore.arrBasePointLevel.Count; i++)
		{
			if((scrCore.arrBasePointLevel[i] as BasePointLevel).ccvBasePointLevelId == _basePointLevelId)
				return scrCore.arrBasePointLevel[i] as BasePointLevel;
		}
		
		return null;
	}

	/// <summary>
	/// Same count as getUnitCount, further limited to one base-point level.
	/// </summary>
	public int getBasePointLevelUnitCount(int _basePointLevelId, int _unitTypeId, int _unitKindId)
	{
		int cnt=0;
		
		for(int i=0; i<arrUnits.Count; i++)
		{
			GameObject primObj = arrUnits[i] as GameObject;
			mbvStUnit primScr = primObj.GetComponent<mbvStUnit>();
			if(primScr.ccvBasePointLevelId == _basePointLevelId && primScr.ccvUnitTypeId == _unitTypeId && primScr.ccvUnitKindId == _unitKindId)
				cnt++;
		}
		
		return cnt;
	}
	
	/// <summary>
	/// Adds the target's loot money and truncated experience to the game totals and also credits
	/// the AI core.
	/// </summary>
	public void genLootMoney1(GameObject goTarget)
	{
		mbvStUnit scrTarget = goTarget.GetComponent<mbvStUnit>();
		int getMoney = scrTarget.ccvMoney1_Loot;
		int getExp = (int) scrTarget.ccvExp_Loot;
		
		AppValues.appExp_Game = AppValues.appExp_Game + getExp;
		AppValues.appMoney1_Game = AppValues.appMoney1_Game + getMoney;
		
		scrCore.aiCore.addMoney1(getMoney);
	}//genLootMoney1()
	
	/// <summary>
	/// The prefab is picked by type and, for land-mobile units, by kind 1 to 5. Any other
	/// combination returns null without using up a unit id.
	/// </summary>
	public GameObject genUnit(int _basePointLevelId, int _basePointId, int ppTeamId, int ppUnitTypeId, int ppUnitKindId, Vector3 ppPos, int ppAngle)
	{
		GameObject tmpObj = null;
		Quaternion qua = Quaternion.Euler(0, ppAngle, 0);
				
		if(tmpObj == null)
		{
			if(ppUnitTypeId == UnitTypes.LAND_MOBILE)
			{
				if(ppUnitKindId == 1) { tmpObj = scrCore.genObj(scrCore.goUnit_Land1a, ppPos, qua); }
				if(ppUnitKindId == 2) { tmpObj = scrCore.genObj(scrCore.goUnit_Land1b, ppPos, qua); }
				if(ppUnitKindId == 3) { tmpObj = scrCore.genObj(scrCore.goUnit_Land1c, ppPos, qua); }
				if(ppUnitKindId == 4) { tmpObj = scrCore.genObj(scrCore.goUnit_Land1d, ppPos, qua); }
				if(ppUnitKindId == 5) { tmpObj = scrCore.genObj(scrCore.goUnit_Land1e, ppPos, qua); }
			}//if(ppUnitTypeId == UnitTypes.LAND_MOBILE)
			
			if(ppUnitTypeId == UnitTypes.AIR)
			{
				tmpObj = scrCore.genObj(scrCore.goUnit_Air1, ppPos, qua);
			}//if(ppUnitTypeId == UnitTypes.AIR)

			if(ppUnitTypeId == UnitTypes.FLAG)
			{
				tmpObj = scrCore.genObj(scrCore.goUnit_Flag1, ppPos, qua);
			}//if(ppUnitTypeId == UnitTypes.Flag)
			
			if(ppUnitTypeId == UnitTypes.ENERGY)
			{
				tmpObj = scrCore.genObj(scrCore.goUnit_Energy1, ppPos, qua);
			}//if(ppUnitTypeId == UnitTypes.ENERGY)
			
			if(ppUnitTypeId == UnitTypes.LOOT)
			{
				tmpObj = scrCore.genObj(scrCore.goUnit_Loot1, ppPos, qua);
			}//if(ppUnitTypeId == UnitTypes.Loot)

			if(tmpObj)
			{
				ccvLastUnitId++;
				
				mbvStUnit tmpScr = tmpObj.GetComponent<mbvStUnit>();
				tmpScr.goCore = goCore;
				tmpScr.ccvUnitId = ccvLastUnitId;
				tmpScr.ccvUnitTypeId = ppUnitTypeId;
				tmpScr.ccvUnitKindId = ppUnitKindId;
				tmpScr.ccvTeamId = ppTeamId;
				
				tmpScr.ccvBasePointId = _basePointId;
				tmpScr.ccvBasePointLevelId = _basePointLevelId;
				
				// Map items are created before initComp. The unit is added to arrUnits only after
				// activation, and then both maps place its item.
				tmpScr.goMiniMapItem = scrCore.scrUi.scrMiniMap.genItem(tmpObj);
				tmpScr.goMapItem = scrCore.scrUi.scrMap.genItem(tmpObj);
				
				tmpScr.initComp();
				tmpScr.setName();

				tmpObj.SetActive(true);
				arrUnits.Add(tmpObj);
				scrCore.scrUi.scrMiniMap.setItemPos(tmpObj);   
				scrCore.scrUi.scrMap.setItemPos(tmpObj);
				
			}//if(tmpObj)

		}//if(tmpObj == null)
		
		return tmpObj;
	}
	
	/// <summary>
	/// Only type 1 produces an object. It is created at the origin with no rotation, so the caller
	/// has to place it.
	/// </summary>
	public GameObject genTurrent(int ppTurrentType)
	{
		GameObject tmpObj = null;
		
		Vector3 ppPos = new Vector3(0, 0, 0);
		Quaternion qua = Quaternion.Euler(0, 0, 0);
		
		if(ppTurrentType == 1)
			tmpObj = scrCore.genObj(scrCore.goAcc_Turret1a, ppPos, qua);
				
		if(tmpObj)
			tmpObj.SetActive(true);
		
		return tmpObj;
	}//genTurrent()
	
	/// <summary>
	/// Returns null and creates nothing once the game is over. Spawned missiles are named "mis_"
	/// followed by their id.
	/// </summary>
	public GameObject genMis(int ppMissileType, int ppTeamId, bool _isMe, GameObject goSource, GameObject goTarget, Vector3 ppPos, Quaternion ppQua)
	{
		GameObject tmpObj = null;
		
		if(scrCore.isGameOver() == false)
		{
			ccvLastMissileId++;
			
			if(ppMissileType == MissileType.BOLT_1a)
				tmpObj = scrCore.genObj(scrCore.goMis_Bolt1a, ppPos, ppQua);
			else if(ppMissileType == MissileType.BOLT_1b)
				tmpObj = scrCore.genObj(scrCore.goMis_Bolt1b, ppPos, ppQua);
			else if(ppMissileType == MissileType.BOLT_1c)
				tmpObj = scrCore.genObj(scrCore.goMis_Bolt1c, ppPos, ppQua);
			
		tmpObj.GetComponent<mbvBolt1>().goCore = goCore;	
		tmpObj.GetComponent<mbvBolt1>().ccvUnitId = ccvLastMissileId;
		tmpObj.name = "mis_" + ccvLastMissileId;

			if(tmpObj)
			{ 
				tmpObj.GetComponent<mbvBolt1>().ccvMissileTypeId = ppMissileType;
				tmpObj.GetComponent<mbvBolt1>().ccvTeamId = ppTeamId;
				tmpObj.GetComponent<mbvBolt1>().goSource = goSource;
				tmpObj.GetComponent<mbvBolt1>().goTarget = goTarget;
				
				tmpObj.SetActive(true);
				tmpObj.GetComponent<mbvBolt1>().initComp(_isMe);
				tmpObj.GetComponent<mbvBolt1>().enableComp(ppPos, ppQua);
			}//if(tmpObj)
		}
		
		return tmpObj;
	}

	/// <summary>
	/// Type 1 is used for a destroyed unit at its position and type 2 for a hit at the missile's
	/// position. Each explosion is named with its counter.
	/// </summary>
	public GameObject genExplosion(int ppType, Vector3 ppPos, Quaternion ppQua)
	{
		GameObject tmpObj = null;
		
		ccvLastExplosionId++;
		
		if(ppType == 1)
			tmpObj = scrCore.genObj(scrCore.goExplosion1a, ppPos, ppQua);
		if(ppType == 2)
			tmpObj = scrCore.genObj(scrCore.goExplosion1b, ppPos, ppQua);
		
		tmpObj.name = "expl_" + ccvLastExplosionId; // tag:expl_
			
		tmpObj.SetActive(true);
		
		return tmpObj;
	}
}
