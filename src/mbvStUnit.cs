using UnityEngine;

/// <summary>
/// Shared state and behaviour of every unit: identity, health, targeting, fire from the team's
/// missile stock, turret, barrel points and grid cell. goCore is set by UnitMain.genUnit before
/// initComp; the lobby's showcase car has no core.
/// </summary>
public abstract class mbvStUnit : MonoBehaviour
{
	public GameObject goCore;
	public mbvCore scrCore;
	public mbvCoreLib scrCoreLib;

	public int ccvUnitId;
	public int ccvUnitTypeId;
	public int ccvUnitKindId;
	public int ccvTeamId;
	public int ccvBasePointId;
	public int ccvBasePointLevelId;

	public int ccvHealth;
	public int ccvHealthMax;
	public int ccvMoney1_Loot;
	public float ccvExp_Loot;

	public float ccvRangeTarget;
	public int ccvHitRange;

	public int ccvCellX;
	public int ccvCellZ;

	public bool isTargeted;
	public bool isMoving;
	public bool isFiring;
	public bool isPath;
	public bool isCollisionBack;
	public bool isMoveEnable = true;
	public bool isDeployed;
	public bool isDestroyed;
	public bool isCanTarget;
	public bool isTurretEnable;
	public bool isWheelsExist;
	public bool isFirstVisualInited;

	public GameObject goTarget;
	public GameObject goCollision;
	public GameObject goMiniMapItem;
	public GameObject goMapItem;
	public GameObject goTurret;

	public GameObject pntGen;
	public GameObject pntLeft;
	public GameObject pntRight;

	public Vector3 vecPosTargetGlo;
	public Vector3 vecPosTargetCur;
	public int ccvTargetType = TargetTypes.NONE;
	public int ccvTargetType_Glo = TargetTypes.NONE;
	public int ccvTargetType_Pre = TargetTypes.NONE;

	public long secLastCollision;
	protected float nxtCheckFront;
	protected float rtvCheckFront = 1f;
	protected float nextFire;
	public float fireRate = 0.5f;
	public int fireCount = 1;

	public Rigidbody rgBody;
	public float ccvSpdLimit = 10f;
	public float ccvSpdRotate1 = 0.5f;

	public int lowPolyCheckStatus;
	protected float nxtCheckLowPoly;
	/// <summary>
	/// Wheel detail is checked every 2 seconds.
	/// </summary>
	protected float rtvCheckLowPoly = 2f;

	public abstract void helm_BeginDrag();
	public abstract void helm_Drag(float ppDifX, float ppDifY);
	public abstract void helm_EndDrag();
	public abstract void mouseDown_Break();
	public abstract void mouseUp_Break();
	public abstract void targetToPos(string _Type, Vector3 _vecPosTarget);
	public abstract void targetToObj(GameObject _goTarget);
	public abstract void disableTargeting();
	public abstract void setWheel(GameObject _goWheel);
	public abstract void setWheelsLowPoly(int _lp);
	public abstract void prsCollisionToObj(GameObject goItem);

	/// <summary>
	/// goCore must be set before this is called.
	/// </summary>
	public void initComp()
	{
		this.scrCore = this.goCore.GetComponent<mbvCore>();
		this.scrCoreLib = this.scrCore.scrCoreLib;
		this.rgBody = this.GetComponent<Rigidbody>();
	} // func

	public void setName()
	{
		// For example, unit 7 of team 2 becomes "unit_7_2". Targets are matched by this name.
		this.name = "unit_" + this.ccvUnitId + "_" + this.ccvTeamId;
	} // func

	public void setDeploy(bool _isDeployed)
	{
		this.isDeployed = _isDeployed;
	} // func

	/// <summary>
	/// Health stops at 0, and a unit at 0 is destroyed.
	/// </summary>
	public void decHealth(int _value)
	{
		this.ccvHealth -= _value;

		if (this.ccvHealth <= 0)
		{
			this.ccvHealth = 0;
			this.isDestroyed = true;
		}
	} // func

	public void incHealth(int _value)
	{
		this.ccvHealth += _value;

		if (this.ccvHealth > this.ccvHealthMax)
		{
			this.ccvHealth = this.ccvHealthMax;
		}
	} // func

	/// <summary>
	/// A hit unit that is free to target turns on its shooter, when the shooter lives and is of
	/// another team.
	/// </summary>
	public void checkTargetForHitted(GameObject goSource)
	{
		if (goSource != null && this.scrCore.isUnitCanTarget(this.gameObject) && goSource.GetComponent<mbvStUnit>().ccvTeamId != this.ccvTeamId)
		{
			this.targetToObj(goSource);
		}
	} // func

	/// <summary>
	/// Light bolts fly at fireRate from FixedUpdate until stopFire.
	/// </summary>
	public void click_Fire1()
	{
		this.isFiring = true;
	} // func

	public void stopFire()
	{
		this.isFiring = false;
	} // func

	public void click_Fire2()
	{
		this.fireMis(MissileType.BOLT_1b);
	} // func

	public void click_Fire3()
	{
		this.fireMis(MissileType.BOLT_1c);
	} // func

	public void fireMisByAi()
	{
		this.fireMis(MissileType.BOLT_1a);
	} // func

	/// <summary>
	/// Fires fireCount bolts, from the left barrel and then the right, each taking one missile of
	/// the type from the team's stock. With none left no bolt flies, and the player is told.
	/// </summary>
	private void fireMis(int ppMissileType)
	{
		AiCore vvAiCore = this.scrCore.getAiCore(this.ccvTeamId);

		for (int i = 0; i < this.fireCount; i++)
		{
			if (this.getMisCount(vvAiCore, ppMissileType) <= 0)
			{
				if (this.scrCore.isMyTeam(this.ccvTeamId))
				{
					this.scrCore.scrUi.showMissileInfo(0);
				}
				return;
			}

			if (ppMissileType == MissileType.BOLT_1a) vvAiCore.decMis1(1);
			if (ppMissileType == MissileType.BOLT_1b) vvAiCore.decMis2(1);
			if (ppMissileType == MissileType.BOLT_1c) vvAiCore.decMis3(1);

			GameObject vvBarrel = (i % 2 == 0) ? this.pntLeft : this.pntRight;
			this.scrCore.theUnitMain.genMis(ppMissileType, this.ccvTeamId, this.isDeployed, this.gameObject, this.goTarget, vvBarrel.transform.position, this.transform.rotation);
		}
	} // func

	private int getMisCount(AiCore ppAiCore, int ppMissileType)
	{
		if (ppMissileType == MissileType.BOLT_1b) return ppAiCore.ccvMis2;
		if (ppMissileType == MissileType.BOLT_1c) return ppAiCore.ccvMis3;
		return ppAiCore.ccvMis1;
	} // func

	/// <summary>
	/// Only units with isTurretEnable take a turret; it sits at the unit's centre.
	/// </summary>
	public void setTurret(GameObject _goTurret)
	{
		if (this.isTurretEnable && _goTurret != null)
		{
			_goTurret.transform.SetParent(this.transform, false);
			_goTurret.transform.localPosition = new Vector3(0, 0, 0);
			_goTurret.transform.localRotation = Quaternion.Euler(0, 0, 0);
			this.goTurret = _goTurret;
		}
	} // func

	/// <summary>
	/// pntGen is moved around by the front checks; the barrels sit half a unit to each side, 2 ahead.
	/// </summary>
	public void addPoints()
	{
		this.pntGen = this.addPoint("pntGen", new Vector3(0, 0, 0));
		this.pntLeft = this.addPoint("pntLeft", new Vector3(-0.5f, 0.5f, 2f));
		this.pntRight = this.addPoint("pntRight", new Vector3(0.5f, 0.5f, 2f));
	} // func

	private GameObject addPoint(string ppName, Vector3 ppLocalPos)
	{
		GameObject vvPoint = new GameObject(ppName);
		vvPoint.transform.SetParent(this.transform, false);
		vvPoint.transform.localPosition = ppLocalPos;
		return vvPoint;
	} // func

	public void updateCellPos()
	{
		if (this.scrCore)
		{
			this.scrCore.theMapMain.updateCellPos(this.gameObject);
		}
	} // func

	public float getDistToPos(Vector3 _vecPos)
	{
		return Vector3.Distance(this.transform.position, _vecPos);
	} // func

	/// <summary>
	/// Wheels show level 1 within 30 units of the camera and level 3 from 30 out, checked every
	/// rtvCheckLowPoly seconds for units with a lowPolyCheckStatus.
	/// </summary>
	protected void checkLowPoly()
	{
		if (this.lowPolyCheckStatus > 0 && this.scrCore && Time.time > this.nxtCheckLowPoly)
		{
			this.nxtCheckLowPoly = Time.time + this.rtvCheckLowPoly;

			if (this.scrCore.getDistToCam(this.gameObject) < 30)
			{
				this.setWheelsLowPoly(1);
			}
			else
			{
				this.setWheelsLowPoly(3);
			}
		}
	} // func

	/// <summary>
	/// Returns 0 when goCore is missing.
	/// </summary>
	protected long getSec()
	{
		if (this.goCore)
		{
			return this.goCore.GetComponent<mbvCore>().ccvSecond;
		}

		return 0;
	} // func

	protected long getSecDif(long _sec)
	{
		if (this.goCore)
		{
			return this.goCore.GetComponent<mbvCore>().ccvSecond - _sec;
		}

		return 0;
	} // func

	protected float wDt(float _Value)
	{
		return _Value * Time.deltaTime;
	} // func

	protected void setText1(string _Text)
	{
		if (this.scrCore)
		{
			this.scrCore.setText1(_Text);
		}
	} // func
}
