/*
 * A bare grid cell coordinate pair returned by neighbour lookups.
 */
using UnityEngine;




public class CellNode
{
	public int x;
	public int z;
}
