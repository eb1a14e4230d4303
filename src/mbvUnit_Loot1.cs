/*
 * A loot unit that only spins about its vertical axis each frame, passing 80 to wDt for the step.
 * Every driving, targeting, wheel and collision override is empty, so such calls made on it
 * through mbvStUnit change nothing.
 */
using UnityEngine;

public class mbvUnit_Loot1 : mbvStUnit
{
    // ANDROID and STANDALONE Only! functions -------------------------------
    private void Start()
    {
    }

    // ANDROID and STANDALONE Only! functions -------------------------------
    private void Update()
    {
        this.gameObject.transform.Rotate(new Vector3(0, wDt(80f), 0));
    }

    public override void helm_BeginDrag()
    {

    }

    public override void helm_Drag(float ppDifX, float ppDifY)
    {
    }

    public override void helm_EndDrag()
    {
    }

    public override void mouseDown_Break()
    {

    }

    public override void mouseUp_Break()
    {
    }

    public override void targetToPos(string _Type, Vector3 _vecPosTarget)
    {
    }

    public override void targetToObj(GameObject _goTarget)
    {
    }

    public override void disableTargeting()
    {
        
    }

    public override void setWheel(GameObject _goWheel)
    {
    }

    public override void setWheelsLowPoly(int _lp)
    {
    }

    /// <summary>
    /// Contacts are ignored here, unlike the wheeled unit, which backs away from them.
    /// </summary>
    public override void prsCollisionToObj(GameObject goItem)
    {
        
    }
}
