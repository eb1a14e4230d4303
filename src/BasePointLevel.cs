/*
 * Holds one base point level's id, its position and two status flags, which start false.
 */
using UnityEngine;

public class BasePointLevel
{
    public int ccvBasePointLevelId;
    public Vector3 vecPos;
    public bool isFlagDestroyed;
    public bool isMissionCompleted;

    public BasePointLevel(int _BasePointLevelId, Vector3 _vecPos)
    {
        this.ccvBasePointLevelId = _BasePointLevelId;
        
        this.vecPos = _vecPos;
    }

}
