using UnityEngine;

/// <summary>
/// Records its spawn time in tmGen when Start runs.
/// </summary>
public class mbvExplosion1 : MonoBehaviour
{
	public float tmGen;
	
	// Use this for initialization
	void Start () {
		tmGen = Time.time;
	}
}
