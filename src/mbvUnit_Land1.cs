/*
 * Drives a wheeled unit either from drag and brake input or, when isDeployed is false, from its
 * own steering toward a target in FixedUpdate. Start sets health, loot and wheel settings from
 * ccvUnitKindId, and the first physics step attaches wheel visuals. targetToPos and targetToObj
 * keep two goals: vecPosTargetGlo is the real destination and vecPosTargetCur the point being
 * steered to. A "Loc" detour changes only the current point and sets isPath. When the detour ends,
 * FixedUpdate re-targets the global goal, so collisions and raycast probes add short side or
 * reverse moves without losing it. Only the front WheelColliders get motor and brake torque.
 */
using UnityEngine;
using System;

public class mbvUnit_Land1 : mbvStUnit
{

    public GameObject goMesh;
    /// <summary>
    /// Start overwrites these with 300, 50 and 800, so values set before Start are lost. The motor
    /// and brake forces feed the front wheels' torque.
    /// </summary>
    public float ccvMotorForce;
    public float ccvSteerForce;
    public float ccvBrakeForce;
    /// <summary>
    /// The rear colliders are only read, for rpm in Update; the front pair carries every torque and
    /// brake change.
    /// </summary>
    public WheelCollider wcFL;
    public WheelCollider wcFR;
    public WheelCollider wcRL;
    public WheelCollider wcRR;
    
    /// <summary>
    /// Mesh objects spun in Update from the matching collider's rpm; initVisuals reads their
    /// mbvWheel components.
    /// </summary>
    public GameObject goWlFL;
    public GameObject goWlFR;
    public GameObject goWlRL;
    public GameObject goWlRR;
    /// <summary>
    /// Null until initVisuals runs with isWheelsExist true; setWheel and setWheelsLowPoly go
    /// through them.
    /// </summary>
    private mbvWheel scrWheelFL;
    private mbvWheel scrWheelFR;
    private mbvWheel scrWheelRL;
    private mbvWheel scrWheelRR;

    // ANDROID and STANDALONE Only! functions -------------------------------
    private void Start()
    {
        
        // Defaults that the kind checks below may override: no low-poly status, wheels present, a
        // 30-unit target range.
        lowPolyCheckStatus = 0;
        isWheelsExist = true;
        ccvRangeTarget = 30f;

        //Standart Tanks 1-5:
        ccvHealthMax = 100;
        ccvMoney1_Loot = 5;
        ccvExp_Loot = 1;

        if (ccvUnitKindId == UnitTypes.LAND_MOBILE)
        {
            isTurretEnable = true;
            // The kind is compared with UnitTypes.LAND_MOBILE (1), so only kind 1 gets a turret.
            this.setTurret(scrCore.theUnitMain.genTurrent(1));
        }

        // Kinds 2 and 3 get five times the base 100 health and loot of 20 money and 3 exp. Kind 2
        // also sets lowPolyCheckStatus to 123, kind 4 drops its wheels, and kind 5 cannot move and
        // gets fireCount 2.
        if (ccvUnitKindId == 2)
        {
            // 50cm High Tank
            lowPolyCheckStatus = 12 + 111;
            ccvHealthMax = ccvHealthMax * 5;
            ccvMoney1_Loot = 20;
            ccvExp_Loot = 3;
        }

        if (ccvUnitKindId == 3)
        {
            // 75cm Tank
            // No Low Poly
            ccvHealthMax = ccvHealthMax * 5;
            ccvMoney1_Loot = 20;
            ccvExp_Loot = 3;
        }

        if (ccvUnitKindId == 4)
        {
            // Kedi
            lowPolyCheckStatus = 13;
            isWheelsExist = false;
        }
        if (ccvUnitKindId == 5)
        {
            // Flag
            ccvHealthMax = ccvHealthMax * 5;
            fireCount = 2;
            isWheelsExist = false;
            isMoveEnable = false;
        }
        

        // A further multiplier, applied after the kind's: x30 below level 2, otherwise x20. A
        // deployed kind 1 at level 1 gets 100*30 = 3000; a deployed kind 2 at level 4 gets
        // 100*5*20 = 10000.
        if (isDeployed)
        {
            // Deploy is ok
            if (AppValues.appLevel < 2)
            {
                ccvHealthMax = ccvHealthMax * 30;
            }
            else
            {
                ccvHealthMax = ccvHealthMax * 20;
            }


        }


        // ccvHealth here not ccvHealthMax. Because at the begin of game, ccvHealthMax is zero.
        ccvHealth = ccvHealthMax;

        if (isDeployed)
        {
            scrCore.scrUi.refreshUnitInfo1();
        }

        // These are the same for every kind. The AI applies 30% of the motor force and the helm
        // 150%.
        ccvMotorForce = 300f;
        ccvSteerForce = 50f;
        ccvBrakeForce = 800f;

        // The int overload of Random.Range excludes its maximum, so the range is 12 to 18 and
        // units stop to fire at differing distances.
        ccvHitRange = 12 + UnityEngine.Random.Range(0, 7);

        this.updateCellPos();
        this.addPoints();

        this.isCanTarget = true;
        // Only the front wheels are braked at spawn; targetToPos, targetToObj, helm_Drag and
        // mouseUp_Break release them.
        wcFL.brakeTorque = ccvBrakeForce;
        wcFR.brakeTorque = ccvBrakeForce;
        
    }

    private void initVisuals()
    {
        // Set before anything else so FixedUpdate runs this only once.
        isFirstVisualInited = true;

        if (!goCore)
        {
            // Start da goCore tanımlı değil henüz,
            // Bunun çözülmesi biraz zaman alacak,
            // Bu yüzden geçiyorum direk.
            scrCoreLib = GameObject.Find("cvsUi").GetComponent<mbvCoreLib>();
        }

        if (isWheelsExist)
        {
            // Wheel-less kinds skip this and their scrWheel fields stay null, which is why
            // setWheelsLowPoly checks isWheelsExist.
            scrWheelFL = goWlFL.GetComponent<mbvWheel>();

            scrWheelFR = goWlFR.GetComponent<mbvWheel>();

            scrWheelRL = goWlRL.GetComponent<mbvWheel>();

            scrWheelRR = goWlRR.GetComponent<mbvWheel>();
        }
        

        if (isWheelsExist)
        {
            // Adds the library's wheel prefab for kind 1, or for any wheeled kind when goCore is
            // missing at this point.
            if (ccvUnitKindId == 1 || !goCore)
            {
                // Ana Tank
                this.setWheel(scrCoreLib.goAcc_Wheel1a);
            }
        }
        
    }

    // ANDROID and STANDALONE Only! functions -------------------------------
    private void FixedUpdate()
    {

        // Visual setup is deferred to the first physics step rather than done in Start.
        if (!isFirstVisualInited)
        {
            this.initVisuals();
        }

        // Autonomous steering runs only for targeted, non-deployed units. Deployed units move only
        // through the helm and brake overrides.
        if (isTargeted)
        {
            if (!this.isDeployed)
            {
                
                if (this.isPath)
                {
                    // A detour ends when the unit is within 1 unit of its current point or
                    // getSecDif on the last collision time exceeds 3, which also ends a reverse
                    // that never reaches its point.
                    if (this.getDistToPos(vecPosTargetCur) <= 1f || this.getSecDif(secLastCollision) > 3)
                    {
                        // Returns to the global goal: none stops the unit, a position is
                        // re-targeted as "Glo", and an object is re-targeted as an object.
                        if (ccvTargetType_Glo == TargetTypes.NONE)
                        {
                            this.stopVehicle();
                        }
                        else
                        {
                            if (ccvTargetType_Glo == TargetTypes.POS)
                            {
                                this.targetToPos("Glo", vecPosTargetGlo);
                            }
                            if (ccvTargetType_Glo == TargetTypes.OBJ)
                            {
                                this.targetToObj(this.goTarget);
                            }
                        }

                        // Cleared after re-targeting, since targetToPos and targetToObj leave
                        // isPath alone, and before the probe below, which may start a new detour.
                        this.isPath = false;

                        if (this.isCollisionBack)
                        {
                            // Global için seçildi
                            // target.
                            this.isCollisionBack = false;
                            // After a reverse, the front is probed with re-targeting on, so an
                            // obstacle still ahead starts a sideways detour at once.
                            this.checkFrontByRaycasts(true);
                        }
                        
                    }
                }

                // Only shown in the status text below.
                bool isGloSetted = false;

                // Follows a moving object by copying its position into both goals each step. A
                // "Loc" detour sets ccvTargetType to POS, so tracking pauses until targetToObj
                // runs again after the detour.
                if (ccvTargetType == TargetTypes.OBJ)
                {
                    if (this.goTarget != null)
                    {
                        this.vecPosTargetGlo = this.goTarget.transform.position;
                        this.vecPosTargetCur = this.goTarget.transform.position;
                        isGloSetted = true;
                    }

                }


                if (isMoving)
                {

                    // The unit reverses while isCollisionBack is set. Otherwise the front is
                    // probed every rtvCheckFront seconds, timed by nxtCheckFront, rather than
                    // every step.
                    int toGo = 1;

                    if (this.isCollisionBack)
                    {
                        toGo = -1;
                    }
                    else
                    {
                        if (Time.time > this.nxtCheckFront)
                        {
                            this.nxtCheckFront = Time.time + this.rtvCheckFront;
                            this.checkFrontByRaycasts(true);
                        }

                    }

                    // Drive is allowed below ccvSpdLimit going forward and below half of it in
                    // reverse, judged by the sign of the front-left wheel's rpm.
                    bool isInForce = false;
                    if (this.isMoveEnable)
                    {
                        if (this.isForward())
                        {
                            if (this.rgBody.velocity.magnitude < ccvSpdLimit)
                            {
                                isInForce = true;
                            }

                        }
                        if (!this.isForward())
                        {
                            if (this.rgBody.velocity.magnitude < ccvSpdLimit / 2)
                            {
                                isInForce = true;
                            }
                            
                        }

                        if (isInForce)
                        {
                            // 0.3 of the 300 motor force gives 90 torque forward, or -90 in
                            // reverse.
                            wcFL.motorTorque = 1 * 0.3f * ccvMotorForce * toGo;
                            wcFR.motorTorque = 1 * 0.3f * ccvMotorForce * toGo;
                        }

                        
                    }

                    
                    

                    // Distance is measured to the global goal, not the detour point. With the 12
                    // to 18 hit range from Start, the else branch is reached only during a detour,
                    // stopping the unit within 1 unit of the goal.
                    if (getDistToPos(this.vecPosTargetGlo) <= ccvHitRange && !this.isPath)
                    {
                        
                        this.stopVehicle();
                        this.isFiring = true;

                    }
                    else if (getDistToPos(this.vecPosTargetGlo) <= 1)
                    {
                        this.stopVehicle();
                    }

                }

                if (!this.isCollisionBack)
                {
                    // Collision back, If collision occurs, it should go back,
                    // And rotation should continue in that way.

                    Vector3 vecTargetDif;

                    // Steering turns the whole transform toward the current point; this class
                    // never sets the wheels' steer angles.
                    vecTargetDif = this.vecPosTargetCur - transform.position;

                    Quaternion targetRotation = Quaternion.LookRotation(vecTargetDif);
                    // Smoothly rotate towards the target point.
                    transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, wDt(ccvSpdRotate1*4));
                }


                // Debug state is pushed to the UI only while this unit is selected.
                if (scrCore.scrUi.isSelected(gameObject.name))
                {
                    scrCore.scrUi.refreshUnitStatus("isTargeted: " + isTargeted
                        + "\nisMoving: " + isMoving + "\nisCollisionBack: " + isCollisionBack + "\nIsPath: " + isPath
                        + "\nisGloSetted: " + isGloSetted + "\nIsFiring: " + isFiring + "\nccvTargetType: " + ccvTargetType);
                }

            }
        }

        // These run every step, whether the unit is targeted or not.
        this.updateCellPos();
        this.checkLowPoly();

        // Shots are spaced by fireRate through nextFire.
        if (this.isFiring)
        {
            if (Time.time > nextFire)
            {
                bool firePossible = true;
                if (!isDeployed)
                {
                    float distanceR = Vector3.Distance(pntRight.transform.position, this.vecPosTargetGlo);
                    float distanceL = Vector3.Distance(pntLeft.transform.position, this.vecPosTargetGlo);


                    // Non-deployed units must also face the goal, meaning the left and right
                    // points must be nearly equidistant from it. The allowed gap, judged by the
                    // left point's distance, is 0.01 beyond 15 units, 1 within 15 and 2 within 6.
                    // At 10 units, distances of 10.0 and 10.6 give a gap of 0.6, which passes; at
                    // 20 units the same gap blocks the shot.
                    float fDiff_Limit = 0.01f;

                    // if far, so must be adjust
                    if (distanceL <= 15) fDiff_Limit = 1f;
                    if (distanceL <=  6) fDiff_Limit = 2f;

                    if ( Mathf.Abs( distanceL - distanceR ) > fDiff_Limit )
                    {
                        firePossible = false;
                    }

                }
                

                if (firePossible)
                {
                    // nextFire advances only when a shot fires, so a blocked shot is retried on
                    // the next step.
                    this.nextFire = Time.time + this.fireRate;
                    this.fireMisByAi();
                }
                
            }

        }

        // Helm Control
        // View
        if (isDeployed)
        {
            // Deployed units show health and speed as whole numbers and front-left rpm with two
            // decimals.
            setText1(" Helth:" + this.ccvHealth.ToString("F0") +
                " Mag: " + rgBody.velocity.magnitude.ToString("F0") +
                " rpm: " + wcFL.rpm.ToString("F2")
                );
        }



    }


    // ANDROID and STANDALONE Only! functions -------------------------------
    private void Update()
    {
        // rpm / 60 gives turns per second, * 360 gives degrees per second, and * deltaTime gives
        // this frame's angle: 60 rpm at 0.02 s per frame turns 7.2 degrees.
        goWlFL.transform.Rotate(wcFL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        goWlFR.transform.Rotate(wcFR.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        goWlRL.transform.Rotate(wcRL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
        goWlRR.transform.Rotate(wcRR.rpm / 60 * 360 * Time.deltaTime, 0, 0);

    }
    
    // ANDROID and STANDALONE Only! functions -------------------------------
    private void OnCollisionEnter(Collision collision)
    {

        prsCollisionToObj(collision.gameObject);

    }
    // ANDROID and STANDALONE Only! functions -------------------------------
    private void OnTriggerEnter(Collider other)
    {
    }
    // ANDROID and STANDALONE Only! functions -------------------------------
    public override void prsCollisionToObj(GameObject goItem)
    {
        // scrCore may not be set yet in the first frames
        if (scrCore && scrCore.isUnit(goItem))
        {
            // Only other units count; the collided unit is kept in goCollision.
            this.updateCellPos();
            this.goCollision = goItem;

            if (!this.isDeployed) // ai vehicle
            {

                // Probes without re-targeting, only to learn whether the contact is in front. A
                // contact outside the five forward probes returns "None" and is ignored.
                string strCollRes = this.checkFrontByRaycasts(false);

                if (strCollRes != "None")
                {
                    this.secLastCollision = getSec();
                    // pntGen is moved 2 units behind the unit, and its world position is handed to
                    // targetToPos at once, so later moves of pntGen don't shift this detour.
                    // isCollisionBack makes FixedUpdate reverse and hold rotation, and
                    // secLastCollision lets the reverse time out.
                    pntGen.transform.localPosition = new Vector3(0, 0, -2);
                    this.targetToPos("Loc", pntGen.transform.position);
                    this.isPath = true;
                    isCollisionBack = true;
                    this.goCollision.GetComponent<mbvStUnit>().updateCellPos();
                }

            }

        }


    }

    private GameObject prsRayCast(float ppX, float ppY, float ppZ, string ppCode)
    {
        // Leaves pntGen at the probe offset; callers set it again before using it as a target.
        this.pntGen.transform.localPosition = new Vector3(ppX, ppY, ppZ);
        RaycastHit hit;
        // Casts 2 units along pntGen's forward and returns the first collider's object, or null if
        // nothing is hit.
        if (Physics.Raycast(pntGen.transform.position, pntGen.transform.forward, out hit, 2))
        {
            return hit.collider.gameObject;
        }
        return null;
    }

    /// <summary>
    /// Probes five points 1.5 ahead in a fixed order: centre, left 0.5 and 1, right 0.5 and 1, and
    /// the first hit decides. A hit at the centre or left sends the unit to a point 3 right and 2.5
    /// ahead; a hit on the right sends it 3 left. With _IsTarget false nothing is re-targeted.
    /// Returns the probe's code or "None".
    /// </summary>
    private string checkFrontByRaycasts(bool _IsTarget)
    {

        if (null != this.prsRayCast(0f, 0f , 1.5f, "F"))
        {
            if (_IsTarget)
            {
                this.pntGen.transform.localPosition = new Vector3(3f, 0, 2.5f);
                this.targetToPos("Loc", pntGen.transform.position);
                this.isPath = true;
            }
            return "F";
        }
        if (null != this.prsRayCast(-0.5f, 0f , 1.5f, "L1"))
        {
            if (_IsTarget)
            {
                this.pntGen.transform.localPosition = new Vector3(3f, 0, 2.5f);
                this.targetToPos("Loc", pntGen.transform.position);
                this.isPath = true;
            }
            return "L1";
        }

        if (null != this.prsRayCast(-1f, 0f , 1.5f, "L2"))
        {
            if (_IsTarget)
            {
                this.pntGen.transform.localPosition = new Vector3(3f, 0, 2.5f);
                this.targetToPos("Loc", pntGen.transform.position);
                this.isPath = true;
            }
            return "L2";
        }

        if (null != this.prsRayCast(0.5f, 0f , 1.5f, "R1"))
        {
            if (_IsTarget)
            {
                this.pntGen.transform.localPosition = new Vector3(-3f, 0, 2.5f);
                this.targetToPos("Loc", pntGen.transform.position);
                this.isPath = true;
            }
            return "R1";
        }
        if (null != this.prsRayCast(1f, 0f , 1.5f, "R2"))
        {
            if (_IsTarget)
            {
                this.pntGen.transform.localPosition = new Vector3(-3f, 0, 2.5f);
                this.targetToPos("Loc", pntGen.transform.position);
                this.isPath = true;
            }
            return "R2";
        }

        return "None";
    }


    /// <summary>
    /// Clears isMoving so FixedUpdate stops applying AI torque and range checks, and brakes the
    /// front wheels at full force.
    /// </summary>
    public void stopVehicle()
    {
        this.isMoving = false;

        wcFL.brakeTorque = ccvBrakeForce;
        wcFR.brakeTorque = ccvBrakeForce;
    }

    private bool isForward()
    {
        // Zero rpm counts as forward, so a stopped unit is allowed the full speed limit.
        if (wcFL.rpm >= 0)
        {
            return true;
        }
        return false;
    }

    public override void helm_BeginDrag()
    {


    }

    public override void helm_Drag(float ppDifX, float ppDifY)
    {

        // Drag deltas become forces: a y delta of 50 gives 0.5, which is 225 torque (0.5 * 300 *
        // 1.5), and an x delta of 40 gives a turn input of 10.
        float ForceFWD = ppDifY / 100;
        float ForceRTN = ppDifX / 4;

        // An x delta of exactly ±100 doubles the turn input, giving 50 instead of 25.
        if (Mathf.Abs(ppDifX) == 100)
        {
            ForceRTN = ppDifX / 2;
        }


        if (ForceFWD != 0)
        {
            // Same speed rule as the AI: the full limit forward and half in reverse. Above it, the
            // wheels are braked at a third of the brake force (about 267) instead of driven.
            if (
                (this.isForward() && rgBody.velocity.magnitude < ccvSpdLimit )

                ||

                (!this.isForward() && rgBody.velocity.magnitude < ccvSpdLimit / 2 )
                )
            {
                wcFL.brakeTorque = 0;
                wcFR.brakeTorque = 0;

                wcFL.motorTorque = ForceFWD * ccvMotorForce*1.5f;
                wcFR.motorTorque = ForceFWD * ccvMotorForce*1.5f;
            }
            else
            {
                if (ForceFWD != 0)
                {
                    wcFL.brakeTorque = ccvBrakeForce / 3;
                    wcFR.brakeTorque = ccvBrakeForce / 3;
                }

            }
        }

        if (ForceRTN != 0)
        {
            // Turning rotates the transform, as AI steering does, and then refreshes the unit's
            // minimap position.
            transform.Rotate(new Vector3(0, wDt(ForceRTN), 0));
            scrCore.scrUi.scrMiniMap.setItemPos(this.gameObject);
        }
    }

    /// <summary>
    /// Releases the throttle but keeps any brake already set.
    /// </summary>
    public override void helm_EndDrag()
    {

        wcFL.motorTorque = 0;
        wcFR.motorTorque = 0;



    }

    /// <summary>
    /// Cuts torque and holds full brake until mouseUp_Break releases it.
    /// </summary>
    public override void mouseDown_Break()
    {

        wcFL.motorTorque = 0;
        wcFR.motorTorque = 0;

        wcFL.brakeTorque = ccvBrakeForce;
        wcFR.brakeTorque = ccvBrakeForce;
    }

    public override void mouseUp_Break()
    {

        wcFL.brakeTorque = 0;
        wcFR.brakeTorque = 0;
    }

    public override void targetToPos(string _Type, Vector3 _vecPosTarget)
    {
        this.isTargeted = true;
        this.isMoving = true; // Without this, vehicle loocks again and again
        // Any position target, detours included, stops firing until FixedUpdate reaches hit range
        // again.
        this.isFiring = false;

        // A "Glo" target becomes the lasting goal. Any other type, such as the "Loc" detours used
        // here, only changes the current steering point.
        if (_Type == "Glo")
        {
            this.vecPosTargetGlo = _vecPosTarget;
            this.ccvTargetType_Glo = TargetTypes.POS;
        }

        this.vecPosTargetCur = _vecPosTarget;
        // Records the previous target type before switching to POS.
        this.ccvTargetType_Pre = this.ccvTargetType;
        this.ccvTargetType = TargetTypes.POS;
        wcFL.brakeTorque = 0;
        wcFR.brakeTorque = 0;
    }

    public override void targetToObj(GameObject _goTarget)
    {
        this.isTargeted = true;
        this.isMoving = true; // Without this, vehicle loocks again and again
        // Firing is requested at once, but FixedUpdate still waits for nextFire and, for
        // non-deployed units, for alignment.
        this.isFiring = true;

        this.goTarget = _goTarget;
        this.vecPosTargetGlo = goTarget.transform.position;
        this.vecPosTargetCur = vecPosTargetGlo;

        this.ccvTargetType_Glo = TargetTypes.OBJ;
        this.ccvTargetType_Pre = this.ccvTargetType;
        this.ccvTargetType = TargetTypes.OBJ;

        wcFL.brakeTorque = 0;
        wcFR.brakeTorque = 0;
    }

    public override void disableTargeting()
    {
        // Stops firing, brakes, and clears isTargeted so FixedUpdate skips steering.
        this.stopFire();
        this.stopVehicle();
        this.isTargeted = false;
    }

    private void addWheelObject(GameObject _goWheel, mbvWheel _scrTarget)
    {
        // The copy is parented under the wheel's lp1 model at 2.1 scale with a zeroed local pose,
        // so it shows and hides with lp1.
        GameObject newObj = (GameObject)Instantiate(_goWheel, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
        newObj.SetActive(true);
        newObj.transform.SetParent(_scrTarget.goWheel_lp1.transform);
        newObj.transform.localScale = new Vector3(2.1f, 2.1f, 2.1f);
        newObj.transform.localPosition = new Vector3(0, 0, 0);
        newObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }

    public override void setWheel(GameObject _goWheel)
    {
        // Each of the four wheels gets its own copy; this needs the scrWheel fields set by
        // initVisuals.
        addWheelObject(_goWheel, scrWheelFL);
        addWheelObject(_goWheel, scrWheelFR);
        addWheelObject(_goWheel, scrWheelRL);
        addWheelObject(_goWheel, scrWheelRR);
    }

    public override void setWheelsLowPoly(int _lp)
    {

        // Wheel-less units skip this, since their scrWheel fields stay null.
        if (isWheelsExist)
        {
            // Level 1 shows lp1 and hides lp3, and level 3 does the reverse. Any other value,
            // including 2, changes nothing, and lp2 is never toggled.
            if (_lp == 1)
            {
                scrWheelFL.goWheel_lp1.SetActive(true);
                scrWheelFR.goWheel_lp1.SetActive(true);
                scrWheelRL.goWheel_lp1.SetActive(true);
                scrWheelRR.goWheel_lp1.SetActive(true);

                scrWheelFL.goWheel_lp3.SetActive(false);
                scrWheelFR.goWheel_lp3.SetActive(false);
                scrWheelRL.goWheel_lp3.SetActive(false);
                scrWheelRR.goWheel_lp3.SetActive(false);
            }

            if (_lp == 3)
            {
                scrWheelFL.goWheel_lp1.SetActive(false);
                scrWheelFR.goWheel_lp1.SetActive(false);
                scrWheelRL.goWheel_lp1.SetActive(false);
                scrWheelRR.goWheel_lp1.SetActive(false);

                scrWheelFL.goWheel_lp3.SetActive(true);
                scrWheelFR.goWheel_lp3.SetActive(true);
                scrWheelRL.goWheel_lp3.SetActive(true);
                scrWheelRR.goWheel_lp3.SetActive(true);

            }
        }

    }

}
