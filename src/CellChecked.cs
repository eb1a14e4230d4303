/*
 * A grid cell with one flag, used both as a visited marker and as a path node.
 */
using UnityEngine;

public class CellChecked
{
	public int cellX;
	public int cellZ;
	public bool isCheck;
    
	public CellChecked(int _cellX, int _cellZ, bool _isCheck)
    {
		this.cellX = _cellX;
		this.cellZ = _cellZ;
        this.isCheck = _isCheck;
    }

}
