using UnityEngine;

/// <summary>
/// Hides the wheel template at start so that only instantiated copies are visible.
/// </summary>
public class mbvCoreLib : MonoBehaviour
{

  public GameObject goAcc_Wheel1a;

	// Use this for initialization
	void Start () 
	{
    goAcc_Wheel1a.SetActive(false);
  }
  
}
