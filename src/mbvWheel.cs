/*
 * Holds one wheel's three detail models; mbvUnit_Land1 toggles lp1 and lp3.
 */
using UnityEngine;

public class mbvWheel : MonoBehaviour {

    public GameObject goWheel_lp1;
    public GameObject goWheel_lp2;
    public GameObject goWheel_lp3;

}
