/*
 * Finds a route between two cells of a square grid in three passes, and tracks which cells units
 * stand on. FillFullPath first moves an occupied target to a free neighbour, then walks greedily
 * from source toward target with backtracking, recording the cells left in arrSp1. OptimizePath
 * walks back from target to source over arrSp1 cells into arrSp2, cuts corners where a diagonal
 * step is shorter, and trims nodes within the hit range. FillCorners then keeps only the nodes
 * where the direction changes. Occupancy comes from the cell numbers updateCellPos writes into
 * units, and arrEnvire8 and arrCellCheckeds are scratch state shared by the passes.
 */
using System.Collections;
using UnityEngine;

public class MapMain
{
    public GameObject goCore;

    /// <summary>
    /// A cell counts as on the map while both its |x| and |z| are at most this. The search window
    /// around a reference cell is ccvSpCalcWidth in each axis.
    /// </summary>
    public int ccvMapCellWidth = 200;
    public int ccvSpCalcWidth = 150; 

    /// <summary>
    /// arrSp1 holds the raw walk from the source, arrSp2 the pruned route from target to source,
    /// and arrSp3_Corners the turning cells. Each pass replaces its own list and reads the one
    /// before.
    /// </summary>
    private ArrayList arrSp1;
    private ArrayList arrSp2;
    private ArrayList arrSp3_Corners;
    /// <summary>
    /// A pool of visited markers reused between searches. Clearing drops only the flags, and later
    /// marks overwrite the first cleared slot before the list grows.
    /// </summary>
    private ArrayList arrCellCheckeds = new ArrayList();

    /// <summary>
    /// Each get8 lookup overwrites this neighbour list, so it holds only the last call's cells.
    /// </summary>
    private ArrayList arrEnvire8;

    public MapMain(GameObject _goCore)
    {
        this.goCore = _goCore;
    }

    /// <summary>
    /// Returns true when a walk from the source reaches the target, and in that case the later
    /// passes also run. An occupied target is first swapped for its free neighbour nearest the
    /// source. That lookup returns only free cells, so one swap ends the loop, and a target with no
    /// free neighbour returns false.
    /// </summary>
    public bool map_ShortestPath_1_FillFullPath(int ppSourceX, int ppSourceZ, int ppTargetX, int ppTargetZ, int ppHitRange)
    {
        bool ppret = false;
        bool fln = true;
        CellNode newSource;
		
		while (!this.map_IsCellEmpty_ForSoldier(this.map_getCellStatus(ppTargetX, ppTargetZ)) && fln)
        {
            int iDirAvail = this.map_get8_NearEmptyIndex(ppSourceX, ppSourceZ, ppTargetX, ppTargetZ);
            if (iDirAvail == -1)
            {
                fln = false;
            }
            else
            {
				newSource = this.map_get8_Cell_ByDirIndex(iDirAvail, ppTargetX, ppTargetZ);
                ppTargetX = newSource.x;
                ppTargetZ = newSource.z;
            }
        }

		if (this.map_IsCellEmpty_ForSoldier(this.map_getCellStatus(ppTargetX, ppTargetZ)))
        {
            this.arrSp1 = new ArrayList();

            int iDirIndex = -1;
			CellNode newTempPos;
			
			int tempX = ppSourceX;
			int tempZ = ppSourceZ;

            // Clears the visited marks from any earlier search; the source cell itself is not
            // marked here.
            this.cellCheckeds_DisableAll();
            

            int fli = 0;
            bool fl = true;
            while ((tempX != ppTargetX || tempZ != ppTargetZ) && fl)
            {
                // The walk gives up after 2000 steps, and the result stays false unless the target
                // was reached.
                if (fli == 2000)
                {
                    fl = false;
                }

                if (fl)
                {
                    iDirIndex = -1;
                    // At a dead end, step back to the cell the last step left and retry from it.
                    // Cells already visited stay marked, so the retry tries a different neighbour.
                    while (iDirIndex == -1)
                    {
                        // Picks the neighbour of the current cell nearest the target that is free,
                        // unvisited, on the map and within ccvSpCalcWidth of the target.
                        iDirIndex = this.map_get8_NearIndex(ppTargetX, ppTargetZ, tempX, tempZ);
                        if (iDirIndex == -1)
                        {
                            // No cell is left to step back to, so no route exists. The break leaves
                            // only the inner loop, and fl ends the outer one.
                            if (this.arrSp1.Count == 0)
                            {
								fl = false;
								ppret = false;
                                break;
                            }
                            CellChecked fd1 = this.arrSp1[this.arrSp1.Count - 1] as CellChecked;
                            tempX = fd1.cellX;
                            tempZ = fd1.cellZ;
                            // The cell is added again when the walk leaves it.
                            this.arrSp1.RemoveAt(this.arrSp1.Count - 1);
                        }
                    }

                     
					if(fl)
					{
						newTempPos = this.map_get8_Cell_ByDirIndex(iDirIndex, tempX, tempZ);
						
						// Marking the entered cell keeps later steps and retries out of it. arrSp1
						// runs from the source up to the cell before the target, and never holds
						// the target.
						this.cellCheckeds_AddChecked(newTempPos.x, newTempPos.z);
						
						CellChecked fd = new CellChecked(tempX, tempZ, false);
						arrSp1.Add(fd);
						
						tempX = newTempPos.x;
						tempZ = newTempPos.z;
					}
                }
                
                fli += 1;
            }

            if (tempX == ppTargetX && tempZ == ppTargetZ)
            {
                ppret = true;
            }
            else
            {
                ppret = false;
            }

            if (ppret)
            {
                this.map_ShortestPath_2_OptimizePath(ppSourceX, ppSourceZ, ppTargetX, ppTargetZ, ppHitRange);

            }

        }

        return ppret;
    }


    /// <summary>
    /// Builds arrSp2 from target to source using only cells on arrSp1, so loops the first walk made
    /// can be skipped. Each step moves to the unused arrSp1 neighbour of the current cell that is
    /// nearest the source. The walk stops at the source or after 401 steps.
    /// </summary>
    private void map_ShortestPath_2_OptimizePath(int ppSourceX, int ppSourceZ, int ppTargetX, int ppTargetZ, int ppHitRange)
    {
        arrSp2 = new ArrayList();

        int i1 = 0;

        this.cellCheckeds_DisableAll();

        int tempX = ppTargetX;
        int tempZ = ppTargetZ;

        int iDirIndex = -1;
        CellNode newSource;

        bool fln = true;

        int imSp1Index = -1;

        // The target goes in first and is never on arrSp1, so the loop does not add it again; the
        // source is appended after pruning instead.
        CellChecked oNode = new CellChecked(tempX, tempZ, false);
        arrSp2.Add(oNode);

        while ((tempX != ppSourceX || tempZ != ppSourceZ) && fln)
        {
            iDirIndex = -1;

            bool isFromExit = false;

            while (iDirIndex == -1)
            {
                iDirIndex = this.map_get8_NearIndexForSp1(tempX, tempZ, ppSourceX, ppSourceZ);
                if (iDirIndex == -1)
                {
                    // Dead end: mark this cell used and go back to the last node kept. A node gone
                    // back to is already the last in arrSp2, so it is popped when it is a dead end
                    // too. The target, first in arrSp2, stays.
                    imSp1Index = map_ExistOnSp1(tempX, tempZ);
                    if (imSp1Index > -1)
                    {
                        (arrSp1[imSp1Index] as CellChecked).isCheck = true;
                    }

                    if (isFromExit && arrSp2.Count > 1)
                    {
                        arrSp2.RemoveAt(arrSp2.Count - 1);
                    }
                    CellChecked oNode1 = arrSp2[arrSp2.Count - 1] as CellChecked;
                    tempX = oNode1.cellX;
                    tempZ = oNode1.cellZ;
                    isFromExit = true;

                }
            }
            newSource = this.map_get8_Cell_ByDirIndex(iDirIndex, tempX, tempZ);

            
            // Passing an arrSp1 cell flags it as used for later steps, and the cell is appended
            // only on a forward arrival.
            imSp1Index = map_ExistOnSp1(tempX, tempZ);
            if (imSp1Index > -1)
            {
                CellChecked oNode1 = arrSp1[imSp1Index] as CellChecked;
                oNode1.isCheck = true;
                
                if (!isFromExit)
                {
                    oNode = new CellChecked(tempX, tempZ, false);
                    this.arrSp2.Add(oNode);
                }
                
            }

            tempX = newSource.x;
            tempZ = newSource.z;

            

            if (i1 == 400)
            {
                fln = false;
            }
            i1 += 1;
        }

        // Prunes arrSp2 into arrSp2_1. For each node, it looks for the farthest later node that is
        // adjacent to it, where the node has more than two arrSp2 neighbours and the floored
        // direct distance beats the summed steps; the nodes in between are then skipped. For
        // (0,0),(1,0),(1,1) with the count rule met, the direct step gives 1 against 1+1=2, so
        // (1,0) is dropped. The very next node never qualifies, since 1 is not below 1.
        ArrayList arrSp2_1 = new ArrayList();
        arrSp2_1.Add(arrSp2[0] as CellChecked);

        int il1 = 0;
        int ibase = 0;
        int icomp = 0;
        int imFrom = -1;

        while (il1 < arrSp2.Count - 1)
        {
            il1 += 1;
            CellChecked of0 = arrSp2[il1] as CellChecked;

            imFrom = -1;
            for (int il2 = il1 + 1; il2 < arrSp2.Count; il2++)
            {
                CellChecked of1 = arrSp2[il2] as CellChecked;

                if (this.map_get8_IsAdjacent(of0.cellX, of0.cellZ, of1.cellX, of1.cellZ) && this.map_get8_NearCountForSp2(of0.cellX, of0.cellZ, of1.cellX, of1.cellZ) > 2)
                {
                    ibase = calcDistance(of0.cellX, of0.cellZ, of1.cellX, of1.cellZ);
                    icomp = 0;
                    for (int il3 = il1; il3 < il2; il3++)
                    {
                        CellChecked of2 = arrSp2[il3] as CellChecked;
                        CellChecked of3 = arrSp2[il3 + 1] as CellChecked;

                        icomp = icomp + calcDistance(of2.cellX, of2.cellZ, of3.cellX, of3.cellZ);
                    }
                    if (ibase < icomp)
                    {
                        imFrom = il2;
                    }
                }
            }
            // A shortcut adds the current node and jumps to the far node, which the next line
            // adds; the loop's increment then moves past it.
            if (imFrom > -1)
            {
                arrSp2_1.Add(arrSp2[il1]);
                il1 = imFrom;
            }
            arrSp2_1.Add(arrSp2[il1]);
        }
        CellChecked oNode2 = new CellChecked(ppSourceX, ppSourceZ, false);
        arrSp2_1.Add(oNode2);

        // A hit range above 1 keeps only nodes farther than the range from the target, which drops
        // the target itself at distance 0. With range 3, (3,2) from the target gives floor(√13)=3
        // and is dropped, while (4,0) gives 4 and is kept.
        if (ppHitRange > 1) 
        {
            CellChecked of4;

            ArrayList arrTempRemove = new ArrayList();
            for (int i2 = 0; i2 < arrSp2_1.Count; i2++)
            {
                of4 = arrSp2_1[i2] as CellChecked;
                int fcDist = calcDistance(ppTargetX, ppTargetZ, of4.cellX, of4.cellZ);
                
                if (fcDist > ppHitRange)
                {
                    arrTempRemove.Add(of4);
                }

            }

            arrSp2_1 = arrTempRemove;
        }

        arrSp2 = arrSp2_1;

        this.map_ShortestPath_3_FillCorners();
    }

    /// <summary>
    /// Keeps the first node of each pair whose step direction differs from the previous pair's. For
    /// (0,0),(1,0),(2,0),(3,1) the directions are 3,3,2, so (0,0) and (2,0) are kept, and the last
    /// node is never added. A non-adjacent pair gives -1, so a leading one is not added because it
    /// equals the starting value. The result is reversed to run from the source side.
    /// </summary>
    private void map_ShortestPath_3_FillCorners()
    {
        arrSp3_Corners = new ArrayList();
    
        int iPrevIndex = -1;
    
        for (int i1 = 0; i1 < arrSp2.Count - 1; i1++)
        {
            CellChecked of1 = arrSp2[i1] as CellChecked;
            CellChecked of2 = arrSp2[i1 + 1] as CellChecked;
    
            int iDirIndex = map_get8_DirIndex_ByCells(of1.cellX, of1.cellZ, of2.cellX, of2.cellZ);
            if (iDirIndex != iPrevIndex)
            {
                arrSp3_Corners.Add(of1);
            }
            
            iPrevIndex = iDirIndex;
        }
        
        arrSp3_Corners = map_ReverseArray(arrSp3_Corners);
    
        this.genList(arrSp3_Corners);
    }

    /// <summary>
    /// Only logs an empty line and the corner count.
    /// </summary>
    private void genList(ArrayList ppArray)
    {

        addLog(string.Empty);
        addLog("genArray " + ppArray.Count);
    }






    /// <summary>
    /// Keeps the entries and their coordinates, so cellCheckeds_IsChecked ignores them only through
    /// the cleared flag.
    /// </summary>
    private void cellCheckeds_DisableAll()
    {
        if (this.arrCellCheckeds != null) 
        {
            for (int i = 0; i < this.arrCellCheckeds.Count; i++)
            {
                (this.arrCellCheckeds[i] as CellChecked).isCheck = false;
            } 
        }       

    }

    /// <summary>
    /// Reuses the first cleared entry or else appends a new one, so a cell marked twice takes two
    /// entries.
    /// </summary>
    private void cellCheckeds_AddChecked(int ppCellX, int ppCellZ)
    {
        
        if (this.arrCellCheckeds != null)
        {
            CellChecked ocellCheckedTemp;
            bool isAdded = false;
            
            for (int i = 0; i < this.arrCellCheckeds.Count; i++)
            {
                ocellCheckedTemp = this.arrCellCheckeds[i] as CellChecked;
                if (ocellCheckedTemp.isCheck == false)
                {
                    ocellCheckedTemp.isCheck = true;
                    ocellCheckedTemp.cellX = ppCellX;
                    ocellCheckedTemp.cellZ = ppCellZ;

					isAdded = true;

                    break;
                }
            }

			if (!isAdded)
			{
				arrCellCheckeds.Add(new CellChecked(ppCellX, ppCellZ, true));
			}
			
        }
    }

    /// <summary>
    /// True when any entry has these coordinates with its flag set; stale cleared entries with the
    /// same coordinates do not count.
    /// </summary>
    private bool cellCheckeds_IsChecked(int ppCellX, int ppCellZ)
    {
		bool pbRet = false;
        
        if (this.arrCellCheckeds != null)
        {
			{
				CellChecked oCellChecked;
				for (int i = 0; i < arrCellCheckeds.Count; i++)
				{
					oCellChecked = this.arrCellCheckeds[i] as CellChecked;
					if (oCellChecked.cellX == ppCellX && oCellChecked.cellZ == ppCellZ)
					{
						if (oCellChecked.isCheck)
						{
							pbRet = true;
						}
					}
				}
			}
        }

        return pbRet;
    }


    /// <summary>
    /// Stores a unit's cell as the floor of the absolute position with the sign put back, which
    /// rounds toward zero. x = 2.7 gives 2 and x = -2.7 gives -2, so cell 0 covers -1 &lt; x &lt;
    /// 1. map_getCellStatus reads these values, so a unit's cell counts as taken only once it has
    /// passed through here.
    /// </summary>
    public void updateCellPos(GameObject goItem)
    {
		if (goCore.GetComponent<mbvCore>().isUnit(goItem))
        {
			int iSignX = 1;
			int iSignZ = 1;

			if (goItem.transform.position.x < 0)
			{
				iSignX = -1;
			}
			
			if (goItem.transform.position.z < 0)
			{
				iSignZ = -1;
			}
			
            goItem.GetComponent<mbvStUnit>().ccvCellX = (int) Mathf.Floor(Mathf.Abs(goItem.transform.position.x)) * iSignX;
            goItem.GetComponent<mbvStUnit>().ccvCellZ = (int) Mathf.Floor(Mathf.Abs(goItem.transform.position.z)) * iSignZ;
        }
    }


	
    /// <summary>
    /// Returns 1 when any unit's stored cell equals the given one, else 0. Every call scans all
    /// GameObjects in the scene, and the neighbour searches call it for each candidate.
    /// </summary>
    public int map_getCellStatus(int ppCellX, int ppCellZ)
    {
        
		GameObject[] goList = GameObject.FindObjectsOfType<GameObject>();
		
		foreach (GameObject goItem in goList)
        {
            if (goCore.GetComponent<mbvCore>().isUnit(goItem) )
            {
                if(goItem.GetComponent<mbvStUnit>().ccvCellX == ppCellX && goItem.GetComponent<mbvStUnit>().ccvCellZ == ppCellZ)
                {
                    return 1;
                }
            }
        }

        return 0;
    }


    /// <summary>
    /// Both nested conditions must hold: the target cell lies on the map, and it is within
    /// ccvSpCalcWidth of the reference cell in each axis. With the reference at (0,0), (150,-150)
    /// passes and (151,0) fails.
    /// </summary>
    public bool map_isCellInSpBorder(int ppSouX, int ppSouZ, int ppTarX, int ppTarZ)
    {
        bool pbRet = false;
        if (Mathf.Abs(ppTarX) <= ccvMapCellWidth && Mathf.Abs(ppTarZ) <= ccvMapCellWidth)
        if (Mathf.Abs(ppTarX - ppSouX) <= ccvSpCalcWidth && Mathf.Abs(ppTarZ - ppSouZ) <= ccvSpCalcWidth)
        {
            pbRet = true;
        }
        
        return pbRet;
    }


    private bool map_IsCellEmpty_ForSoldier(int ppCellStatus)
    {
        bool pbRet = false;
        if (ppCellStatus == 0)
        {
            pbRet = true;
        }

        return pbRet;
    }

    /// <summary>
    /// Returns a new list in reverse order and leaves the input unchanged.
    /// </summary>
    public ArrayList map_ReverseArray(ArrayList ppArray)
    {
        ArrayList fcNewArr = new ArrayList();

        for (int il = ppArray.Count - 1; il >= 0; il--)
        {
            fcNewArr.Add(ppArray[il]);
        }
        
        return fcNewArr;
    }


    /// <summary>
    /// Returns the last index holding the cell, or -1, so a cell listed twice resolves to its later
    /// entry; map_ExistOnSp2 works the same way.
    /// </summary>
    private int map_ExistOnSp1(int ppGridX, int ppGridZ)
    {
        int pmRet = -1;

        for (int i = 0; i < arrSp1.Count; i++)
        {
            CellChecked of1 = arrSp1[i] as CellChecked;

            if (of1.cellX == ppGridX && of1.cellZ == ppGridZ)
            {
                pmRet = i;
            }
        }

        return pmRet;
    }

    private int map_ExistOnSp2(int ppGridX, int ppGridZ)
    {
        int pmRet = -1;

        for (int i = 0; i < this.arrSp2.Count; i++)
        {
            CellChecked of1 = arrSp2[i] as CellChecked;

            if (of1.cellX == ppGridX && of1.cellZ == ppGridZ)
            {
                pmRet = i;
            }
        }

        return pmRet;
    }
    



    /// <summary>
    /// Direction indices run clockwise, with z up, starting from the upper-left neighbour: 0
    /// (-1,+1), 1 (0,+1), 2 (+1,+1), 3 (+1,0), 4 (+1,-1), 5 (0,-1), 6 (-1,-1), 7 (-1,0).
    /// map_get8_Array and map_get8_DirIndex_ByCells use the same order. Any other index returns
    /// (0,0).
    /// </summary>
    private CellNode map_get8_Cell_ByDirIndex(int ppDirIndex, int ppCellX, int ppCellZ)
    {
        CellNode fcRet = new CellNode();

        switch (ppDirIndex)
        {
            case 0:
                fcRet.x = ppCellX - 1;
                fcRet.z = ppCellZ + 1;
                break;
            case 1:
                fcRet.x = ppCellX;
                fcRet.z = ppCellZ + 1;
                break;
            case 2:
                fcRet.x = ppCellX + 1;
                fcRet.z = ppCellZ + 1;
                break;
            case 3:
                fcRet.x = ppCellX + 1;
                fcRet.z = ppCellZ;
                break;
            case 4:
                fcRet.x = ppCellX + 1;
                fcRet.z = ppCellZ - 1;
                break;
            case 5:
                fcRet.x = ppCellX;
                fcRet.z = ppCellZ - 1;
                break;
            case 6:
                fcRet.x = ppCellX - 1;
                fcRet.z = ppCellZ - 1;
                break;
            case 7:
                fcRet.x = ppCellX - 1;
                fcRet.z = ppCellZ;
                break;
        }
        

        return fcRet;
    }

    /// <summary>
    /// Always yields eight SpNode entries in direction order. Off-map cells are kept but disabled,
    /// so each list position equals its direction index.
    /// </summary>
    ArrayList map_get8_Array(int ppGridX, int ppGridZ)  
    { 
        ArrayList ppArr = new ArrayList();
        
        map_get8_AddNodeToArray(ppArr, ppGridX - 1, ppGridZ + 1);
        map_get8_AddNodeToArray(ppArr, ppGridX, ppGridZ + 1);
        map_get8_AddNodeToArray(ppArr, ppGridX + 1, ppGridZ + 1);

        map_get8_AddNodeToArray(ppArr, ppGridX + 1, ppGridZ);

        map_get8_AddNodeToArray(ppArr, ppGridX + 1, ppGridZ - 1);
        map_get8_AddNodeToArray(ppArr, ppGridX, ppGridZ - 1);
        map_get8_AddNodeToArray(ppArr, ppGridX - 1, ppGridZ - 1);

        map_get8_AddNodeToArray(ppArr, ppGridX - 1, ppGridZ);

        return ppArr; 
    } 
    
    bool map_get8_AddNodeToArray(ArrayList ppArr, int ppCellX, int ppCellZ) 
    { 
		SpNode nSp;
		bool pbIsIn = false;
		nSp = new SpNode();

		nSp.x = ppCellX;
		nSp.z = ppCellZ;

		if (Mathf.Abs(ppCellX) <= ccvMapCellWidth && Mathf.Abs(ppCellZ) <= ccvMapCellWidth)
		{
			pbIsIn = true;
		}
		
		nSp.enable = pbIsIn;

        ppArr.Add(nSp);
        return pbIsIn; 
    } 

    /// <summary>
    /// Among the target's neighbours that are inside the window around the source, on the map and
    /// free, returns the direction of the one nearest the source, or -1 if there is none. Distances
    /// use coordinates times 1000 so floored values still tell steps apart: a diagonal gives 1414
    /// and a straight step 1000, where unscaled both would floor to 1. Because the test is &lt;=, a
    /// tie goes to the later direction.
    /// </summary>
    int map_get8_NearEmptyIndex(int ppSourceX, int ppSourceZ, int ppTargetX, int ppTargetZ) 
    {         
        int pmRet = -1; 
        SpNode sptemp;
        arrEnvire8 = this.map_get8_Array(ppTargetX, ppTargetZ);
		int iDist;
		int iDistMax = 1000000000;

        for (int il = 0; il < arrEnvire8.Count; il++)
        {
            sptemp = arrEnvire8[il] as SpNode;

			if (this.map_isCellInSpBorder(ppSourceX, ppSourceZ, sptemp.x, sptemp.z))
			{
			    iDist = this.calcDistance(ppSourceX * 1000, ppSourceZ * 1000, sptemp.x * 1000, sptemp.z * 1000);
                if (iDist <= iDistMax && sptemp.enable)
                {
                    if (this.map_IsCellEmpty_ForSoldier(this.map_getCellStatus(sptemp.x, sptemp.z)))
                    {
                        iDistMax = iDist;
                        pmRet = il;
                    }
                }
			}
        }

        return pmRet; 
    }

    /// <summary>
    /// Makes the same pick as map_get8_NearEmptyIndex, but around the second cell, measured to the
    /// first, and skipping cells marked visited.
    /// </summary>
    int map_get8_NearIndex(int ppGridX1, int ppGridZ1, int ppGridX2, int ppGridZ2) 
    {         
        int pmRet = -1; 
        SpNode sptemp;
        arrEnvire8 = map_get8_Array(ppGridX2, ppGridZ2);
        
		int iDist;
		int iDistMax = 1000000000;

        for (int il = 0; il < arrEnvire8.Count; il++)
        {
            sptemp = arrEnvire8[il] as SpNode;

			if (this.map_isCellInSpBorder(ppGridX1, ppGridZ1, sptemp.x, sptemp.z))
			{
			    iDist = this.calcDistance(ppGridX1 * 1000, ppGridZ1 * 1000, sptemp.x * 1000, sptemp.z * 1000);

                if (iDist <= iDistMax && sptemp.enable)
                {
                    if ( this.map_IsCellEmpty_ForSoldier(this.map_getCellStatus(sptemp.x, sptemp.z)))
                    {
                        if (!this.cellCheckeds_IsChecked(sptemp.x, sptemp.z))
                        {
                            iDistMax = iDist;
                            pmRet = il;
                        }
                    }
                }
			}
        }

        return pmRet; 
    }




    /// <summary>
    /// Around the first cell, returns the direction of the neighbour nearest the second cell that
    /// is on arrSp1 with its flag still clear, on the map and within the window of the first cell.
    /// Returns -1 when none is left.
    /// </summary>
    int map_get8_NearIndexForSp1(int ppSourceX, int ppSourceZ, int ppTargetX, int ppTargetZ) 
    {         
        int pmRet = -1; 
        SpNode sptemp;
        arrEnvire8 = map_get8_Array(ppSourceX, ppSourceZ);
        
        int ime;
        CellChecked ofc1;
		int iDist;
		int iDistMax = 1000000000;
        for (int il = 0; il < arrEnvire8.Count; il++)
        {
            sptemp = arrEnvire8[il] as SpNode;
            
            ime = this.map_ExistOnSp1(sptemp.x, sptemp.z);
            if (ime > -1 && sptemp.enable && this.map_isCellInSpBorder(ppSourceX, ppSourceZ, sptemp.x, sptemp.z))
            {
                iDist = this.calcDistance(ppTargetX * 1000, ppTargetZ * 1000, sptemp.x * 1000, sptemp.z * 1000);
                
				ofc1 = arrSp1[ime] as CellChecked;
				if (iDist <= iDistMax && ofc1.isCheck == false)
				{
					iDistMax = iDist;
					pmRet = il;
				}
            }
        }

        return pmRet; 
    }

    /// <summary>
    /// True when the second cell is one of the first cell's eight neighbours; a cell is not
    /// adjacent to itself.
    /// </summary>
    private bool map_get8_IsAdjacent(int ppGridX1, int ppGridZ1, int ppGridX2, int ppGridZ2) 
    { 
        bool pbRet = false;
        ArrayList arrEnvire8_get8_IsAdjacent = map_get8_Array(ppGridX1, ppGridZ1);

        for (int il = 0; il < arrEnvire8_get8_IsAdjacent.Count; il++)
        {
            SpNode oSp = arrEnvire8_get8_IsAdjacent[il] as SpNode;
            if (oSp.x == ppGridX2 && oSp.z == ppGridZ2)
            {
                pbRet = true;
            }
		}

        return pbRet; 
    }


    /// <summary>
    /// Counts how many of the first cell's eight neighbours appear in arrSp2; the second cell plays
    /// no part.
    /// </summary>
    private int map_get8_NearCountForSp2(int ppSourceX, int ppSourceZ, int ppTargetX, int ppTargetZ) 
    {         
        int pmRet = 0; 
        SpNode sptemp;
        arrEnvire8 = map_get8_Array(ppSourceX, ppSourceZ);
        
        int ime;
        for (int il = 0; il < arrEnvire8.Count; il++)
        {
            sptemp = arrEnvire8[il] as SpNode;
            ime = this.map_ExistOnSp2(sptemp.x, sptemp.z);
            if (ime> -1 )
            {
                pmRet += 1;
            }
        }

        return pmRet; 
    }
    
    /// <summary>
    /// The inverse of map_get8_Cell_ByDirIndex: returns the direction from the first cell to the
    /// second, or -1 when they are the same cell or not neighbours.
    /// </summary>
    int map_get8_DirIndex_ByCells(int ppSourceX, int ppSourceZ, int ppTargetX, int ppTargetZ)
    {
        int ptRet = -1;
        
        if (ppSourceX - 1 == ppTargetX && ppSourceZ + 1 == ppTargetZ)
        {
            ptRet = 0;
        }
        else if (ppSourceX == ppTargetX && ppSourceZ + 1 == ppTargetZ)
        {
            ptRet = 1;
        }
        else if (ppSourceX + 1 == ppTargetX && ppSourceZ + 1 == ppTargetZ)
        {
            ptRet = 2;
        }
        
        
        else if (ppSourceX + 1 == ppTargetX && ppSourceZ == ppTargetZ)
        {
            ptRet = 3;
        }
        
        else if (ppSourceX + 1 == ppTargetX && ppSourceZ - 1 == ppTargetZ)
        {
            ptRet = 4;
        }
        else if (ppSourceX == ppTargetX && ppSourceZ - 1 == ppTargetZ)
        {
            ptRet = 5;
        }
        else if (ppSourceX - 1 == ppTargetX && ppSourceZ - 1 == ppTargetZ)
        {
            ptRet = 6;
        }
        
        
        
        else if (ppSourceX - 1 == ppTargetX && ppSourceZ == ppTargetZ)
        {
            ptRet = 7;
        }

        return ptRet;
    }



    /// <summary>
    /// Euclidean distance floored to an int; (0,0) to (3,4) gives 5, and (0,0) to (1,1) gives 1.
    /// Mathf works in float, so very large coordinates lose precision.
    /// </summary>
    public int calcDistance(int x1, int y1, int x2, int y2)
    {
        return (int)Mathf.Floor(Mathf.Sqrt(Mathf.Pow(x1 - x2, 2) + Mathf.Pow(y1 - y2, 2)));
    }


    /// <summary>
    /// Both helpers forward to the core component only while goCore exists.
    /// </summary>
    protected void addLog(string _Log)
    {
        if (this.goCore)
        {
            this.goCore.GetComponent<mbvCore>().addLog(_Log);
        }
    }
    
    protected void setText1(string _Text)
    {
        if (this.goCore)
        {
            this.goCore.GetComponent<mbvCore>().setText1(_Text);
        }
    }
}


/// <summary>
/// One neighbour candidate; enable is set only when the cell lies inside the map bounds.
/// </summary>
public class SpNode
{
	public int x;
	public int z;
	public bool enable;
}
