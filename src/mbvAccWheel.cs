/*
 * Unity component holding three inspector-assigned GameObjects; setByLowPoly takes an integer
 * argument.
 */
using UnityEngine;

public class mbvAccWheel : MonoBehaviour
{
    public GameObject goLp1;
    public GameObject goLp2;
    public GameObject goLp3;

    void Start()
    {

    }

    public void setByLowPoly(int _lp)
    {

    }

}
