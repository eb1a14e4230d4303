/*
 * Streams scenery around the camera on a grid of 50-unit segments. checkByCamera finds the
 * camera's segment and, after enough movement, walks the 7x7 block around it. checkSeg fills an
 * EnvNode with tree, rock and grass records the first time a segment is seen. checkSegVis turns
 * undeployed records into scene objects through genEnv. Objects hand themselves back through
 * disableEnv, which clears the record's deployed flag and puts them in a per-type pool that genEnv
 * uses before instantiating.
 */
using UnityEngine;
using System.Collections;

public class EnvMain
{
	public GameObject goCore;
	public Camera camera;
	public mbvCore scrCore;
	
	/// <summary>
	/// Every EnvNode created so far, searched linearly by getEnvNode; nothing in this class removes
	/// them.
	/// </summary>
	public ArrayList arrEnvNodes  = new ArrayList();
	/// <summary>
	/// Every object genEnv has instantiated, whether active or pooled.
	/// </summary>
	public ArrayList arrEnvs      = new ArrayList();
	/// <summary>
	/// Per-type pools of deactivated objects, filled by disableEnv and taken from the front by
	/// getDisableEnv.
	/// </summary>
	public ArrayList arrDisTree1a = new ArrayList();
	public ArrayList arrDisTree1b = new ArrayList();
	public ArrayList arrDisGrass1a= new ArrayList();
	public ArrayList arrDisGrass1b= new ArrayList();
	public ArrayList arrDisStain1a= new ArrayList();
	public ArrayList arrDisStain1b= new ArrayList();
	public ArrayList arrDisStain1c= new ArrayList();
	public ArrayList arrDisRock1a = new ArrayList();
	
	public int ccvSegX;
	public int ccvSegZ;
	/// <summary>
	/// Segment and camera position at the last scan; the far-off starting values make the first
	/// checkByCamera always scan.
	/// </summary>
	public int ccvSegX_Lc  = -100123;
	public int ccvSegZ_Lc  = -100123;
	public float ccvPosX_Lc = -100123;
	public float ccvPosZ_Lc = -100123;
	public int ccvSegWidth = 50;
	/// <summary>
	/// Set to 25 in the constructor and added into the grass digit seeds.
	/// </summary>
	public int ccvSegHalf;
	private bool isFirstProcessed;
	public int ccvLastEnvId;
	
	/// <summary>
	/// Read one character at a time by getCodeValue, so it needs ten digit characters for indices
	/// 0-9.
	/// </summary>
	public string ccvEnvCode = "9465082317";
	
	public EnvMain(GameObject _goCore, Camera _camera) {
		goCore = _goCore;
		camera = _camera;
		ccvSegHalf = ccvSegWidth / 2;
		// generateGrounds dereferences scrCore, so it must be fetched before that call.
		scrCore = goCore.GetComponent<mbvCore>();
		
		generateEnvNodes();
		generateGrounds();
	}
	
	
	/// <summary>
	/// Places a 5x5 grid of ground copies 300 units apart, from -600 to 600 on x and z, with height
	/// and rotation taken from the goGround1a template.
	/// </summary>
	private void generateGrounds() {
		int pGenSegWidth = 2;
		int pSegSize = 300;
		for(int x=-pGenSegWidth; x<=pGenSegWidth; x++) {
			for(int z=-pGenSegWidth; z<=pGenSegWidth; z++) {
				Vector3 pos = new Vector3(x * pSegSize, scrCore.goGround1a.transform.position.y, z * pSegSize);
				GameObject go = scrCore.genObj(scrCore.goGround1a, pos, scrCore.goGround1a.transform.rotation);
				go.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Both loops start and end at 6, so this registers one empty node for segment (6,6); checkSeg
	/// fills only nodes it creates itself, so that segment later gets no trees, rock or grass.
	/// </summary>
	private void generateEnvNodes() {
		int pGenWidth = 6;
		
		for(int segX=pGenWidth; segX<=pGenWidth; segX++) {
			for(int segZ=pGenWidth; segZ<=pGenWidth; segZ++) {
				addEnvNode(segX, segZ);
			}
		}
	}
	
	private EnvNode addEnvNode(int _SegX, int _SegZ) {
		EnvNode theEnvNode = new EnvNode(goCore, _SegX, _SegZ);
		arrEnvNodes.Add(theEnvNode);
		return theEnvNode;
	}
	
	/// <summary>
	/// Returns the first node at that segment or null; the scan grows with every segment ever
	/// visited.
	/// </summary>
	private EnvNode getEnvNode(int _SegX, int _SegZ) {
		for(int i=0; i<arrEnvNodes.Count; i++) {
			EnvNode theEnvNode = arrEnvNodes[i] as EnvNode;
			if(_SegX == theEnvNode.ccvSegX && _SegZ == theEnvNode.ccvSegZ) {
				return theEnvNode;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Scans when the segment changes or the camera has moved more than 8 units on x or z since the
	/// last scan; going from x=10 to x=19 triggers it while staying in segment 0.
	/// </summary>
	public void checkByCamera() {
		calcCurrentSeg();
		
		if(Mathf.Abs(camera.transform.position.x - ccvPosX_Lc) > 8
		|| Mathf.Abs(camera.transform.position.z - ccvPosZ_Lc) > 8
		|| ccvSegX != ccvSegX_Lc
		|| ccvSegZ != ccvSegZ_Lc
		) {
			ccvPosX_Lc = camera.transform.position.x;
			ccvPosZ_Lc = camera.transform.position.z;
			ccvSegX_Lc = ccvSegX;
			ccvSegZ_Lc = ccvSegZ;
			
			isFirstProcessed = true;
			// 7x7 = 49 checkSeg calls, each rechecking distances for grass, stains and rocks.
			int pCheckingSegWidth = 3;
			for(int segX=ccvSegX-pCheckingSegWidth; segX<=ccvSegX+pCheckingSegWidth; segX++) {
				for(int segZ=ccvSegZ-pCheckingSegWidth; segZ<=ccvSegZ+pCheckingSegWidth; segZ++) {
					checkSeg(segX, segZ);
				}
			}
		}
	}
	
	/// <summary>
	/// Contents are built only when the node is new, and visibility is rechecked either way.
	/// </summary>
	private void checkSeg(int ppSegX, int ppSegZ) {
		EnvNode theEnvNode = getEnvNode(ppSegX, ppSegZ);
		
		if(theEnvNode == null) {
			
			theEnvNode = addEnvNode(ppSegX, ppSegZ);
			
			// Segment centre in world units; for example, segment (2,-1) is centred at (100,-50).
			float pCenterX = ppSegX * ccvSegWidth;
			float pCenterZ = ppSegZ * ccvSegWidth;
			
			int pGrassWidth = 1;
			
			// Trees
			if(!(ppSegX == 0 && Mathf.Abs(ppSegZ) <= 2)) {
				// The enclosing check keeps segments with x 0 and z from -2 to 2 free of trees and
				// rocks, a strip 250 units long through the origin.
				theEnvNode.addEnvNodeTree(EnvType.TREE_1a, pCenterX  , pCenterZ , 0);
				
				theEnvNode.addEnvNodeTree(EnvType.TREE_1b, pCenterX+15  , pCenterZ+10 , 0);
				
				theEnvNode.addEnvNodeRock(EnvType.ROCK_1a, pCenterX+4  , pCenterZ+2 , 0);
			}
			
			addEnvNodeGrass(theEnvNode, ppSegX, ppSegZ, pCenterX, pCenterZ, pGrassWidth);
			
		}
		
		checkSegVis(theEnvNode, ppSegX, ppSegZ);
	}
	
	// ppWidth == 1
	private void addEnvNodeGrass(EnvNode envNode, int ppSegX, int ppSegZ, float ppCenterX, float ppCenterZ, int ppWidth) {
		// Adds nine records for width 1, each 0-9 units from the centre on x and z. Example at
		// segment (0,0), segX 0, segZ -1: cdvA is the digit at index 25%10=5, which is 8, and its
		// sign comes from digit 9 (7, so +1). cdvB comes from 32, giving 6, with its sign from
		// digit 7 (3, so -1). The type comes from 14, giving 0, so GRASS_1a. The grass lands at
		// (8,-6).
		for(int segX=ppSegX-ppWidth; segX<=ppSegX+ppWidth; segX++) {
			for(int segZ=ppSegZ-ppWidth; segZ<=ppSegZ+ppWidth; segZ++) {
				int cdvA = getCodeValue(ppSegX*ppSegZ + ppSegX-ppSegZ + segX+ccvSegHalf);
				int sign = getSign2(getCodeValue(cdvA+1));
				int cdvB = getCodeValue(ppSegX*ppSegZ + ppSegZ-ppSegX + segZ+ccvSegHalf+cdvA);
				int signB = getSign2(getCodeValue(cdvB+1));
				int grassType = getGrassType(getCodeValue(cdvA+cdvB));
				
				float posX = ppCenterX + cdvA * sign;
				float posZ = ppCenterZ + cdvB * signB;
				envNode.addEnvNodeGrass(grassType, posX, posZ, 0);
			}
		}
	}
	
	/// <summary>
	/// Trees deploy at any distance, grass within 40 units and stains and rocks within 80, measured
	/// from ground level to the camera. Grass releases itself beyond 50 and rocks and stains beyond
	/// 120, which leaves a band where nothing changes. Segment and record id go onto the mbvStEnv
	/// so disableEnv can find the record.
	/// </summary>
	private void checkSegVis(EnvNode envNode, int ppSegX, int ppSegZ) {
		for(int i=0; i<envNode.arrEnvNodeTree.Count; i++) {
			EnvNodeTree theEnvNodeTree = envNode.arrEnvNodeTree[i] as EnvNodeTree;
			if(!theEnvNodeTree.isVisDeployed) {
				// isVisDeployed blocks a second object for the same record, and only disableEnv
				// clears it.
				GameObject goEnv = genEnv(theEnvNodeTree.ccvEnvTypeId, new Vector3(theEnvNodeTree.ccvPosX, 0, theEnvNodeTree.ccvPosZ), 0, true);
				goEnv.GetComponent<mbvStEnv>().ccvSegX = ppSegX;
				goEnv.GetComponent<mbvStEnv>().ccvSegZ = ppSegZ;
				goEnv.GetComponent<mbvStEnv>().ccvEnvNodeId = theEnvNodeTree.ccvTreeId;
				theEnvNodeTree.isVisDeployed = true;
			}
		}
		
		for(int i=0; i<envNode.arrEnvNodeGrass.Count; i++) {
			EnvNodeGrass theEnvNodeGrass = envNode.arrEnvNodeGrass[i] as EnvNodeGrass;
			float dist = Vector3.Distance(new Vector3(theEnvNodeGrass.ccvPosX, 0, theEnvNodeGrass.ccvPosZ), camera.transform.position);
			if(!theEnvNodeGrass.isVisDeployed && dist <= 40) {
				GameObject goEnv = genEnv(theEnvNodeGrass.ccvEnvTypeId, new Vector3(theEnvNodeGrass.ccvPosX, 0, theEnvNodeGrass.ccvPosZ), 0, true);
				goEnv.GetComponent<mbvStEnv>().ccvSegX = ppSegX;
				goEnv.GetComponent<mbvStEnv>().ccvSegZ = ppSegZ;
				goEnv.GetComponent<mbvStEnv>().ccvEnvNodeId = theEnvNodeGrass.ccvGrassId;
				theEnvNodeGrass.isVisDeployed = true;
			}
		}
		
		for(int i=0; i<envNode.arrEnvNodeStain.Count; i++) {
			EnvNodeStain theEnvNodeStain = envNode.arrEnvNodeStain[i] as EnvNodeStain;
			float dist = Vector3.Distance(new Vector3(theEnvNodeStain.ccvPosX, 0, theEnvNodeStain.ccvPosZ), camera.transform.position);
			if(!theEnvNodeStain.isVisDeployed && dist <= 80) {
				GameObject goEnv = genEnv(theEnvNodeStain.ccvEnvTypeId, new Vector3(theEnvNodeStain.ccvPosX, 0, theEnvNodeStain.ccvPosZ), 0, true);
				goEnv.GetComponent<mbvStEnv>().ccvSegX = ppSegX;
				goEnv.GetComponent<mbvStEnv>().ccvSegZ = ppSegZ;
				goEnv.GetComponent<mbvStEnv>().ccvEnvNodeId = theEnvNodeStain.ccvStainId;
				theEnvNodeStain.isVisDeployed = true;
			}
		}
		
		for(int i=0; i<envNode.arrEnvNodeRock.Count; i++) {
			EnvNodeRock theEnvNodeRock = envNode.arrEnvNodeRock[i] as EnvNodeRock;
			float dist = Vector3.Distance(new Vector3(theEnvNodeRock.ccvPosX, 0, theEnvNodeRock.ccvPosZ), camera.transform.position);
			if(!theEnvNodeRock.isVisDeployed && dist <= 80) {
				GameObject goEnv = genEnv(theEnvNodeRock.ccvEnvTypeId, new Vector3(theEnvNodeRock.ccvPosX, 0, theEnvNodeRock.ccvPosZ), 0, true);
				goEnv.GetComponent<mbvStEnv>().ccvSegX = ppSegX;
				goEnv.GetComponent<mbvStEnv>().ccvSegZ = ppSegZ;
				goEnv.GetComponent<mbvStEnv>().ccvEnvNodeId = theEnvNodeRock.ccvRockId;
				theEnvNodeRock.isVisDeployed = true;
			}
		}
	}
	
	/// <summary>
	/// Floors the value, takes the absolute value and uses the last decimal digit as the index;
	/// 32.7 gives index 2, and -14 gives index 4.
	/// </summary>
	private int getCodeValue(float ppValue) {
		int pIndex = Mathf.Abs((int) Mathf.Floor(ppValue)) % 10;
		return int.Parse(ccvEnvCode.Substring(pIndex, 1));
	}
	
	private int getSign(int _Value) {
		if(_Value < 0) return -1;
		return 1;
	}
	
	/// <summary>
	/// Digits 0-4 give -1 and 5-9 give +1.
	/// </summary>
	private int getSign2(int _Value) {
		if(_Value < 5) return -1;
		return 1;
	}
	
	private int getGrassType(int _Value) {
		if(_Value < 5) return EnvType.GRASS_1a;
		return EnvType.GRASS_1b;
	}
	
	/// <summary>
	/// Rounding makes segment n span about n*50 ± 25: x=74 gives 1.48, so segment 1, while x=76
	/// gives 1.52, so segment 2.
	/// </summary>
	public void calcCurrentSeg() {
		ccvSegX = (int) Mathf.Round(camera.transform.position.x / ccvSegWidth);
		ccvSegZ = (int) Mathf.Round(camera.transform.position.z / ccvSegWidth);
		
		scrCore.setText1("EnvMain Cam: " + camera.transform.position.x.ToString("F1") + " " + camera.transform.position.z.ToString("F1") + "  Segments: "+ccvSegX+" "+ccvSegZ + " envvis: "+ arrEnvs.Count + " disGr1a: " + arrDisGrass1a.Count + " node: " + arrEnvNodes.Count);
	}
	
	
	
	/// <summary>
	/// Returns null when the pool is empty or the id is not a tree, grass or rock type, and genEnv
	/// then instantiates.
	/// </summary>
	public GameObject getDisableEnv(int ppEnvTypeId) {
		GameObject pEnv = null;
		
		if(ppEnvTypeId == EnvType.TREE_1a && arrDisTree1a.Count > 0) {
			pEnv = arrDisTree1a[0] as GameObject;
			arrDisTree1a.RemoveAt(0);
		}
		else if(ppEnvTypeId == EnvType.TREE_1b && arrDisTree1b.Count > 0) {
			pEnv = arrDisTree1b[0] as GameObject;
			arrDisTree1b.RemoveAt(0);
		}
		else if(ppEnvTypeId == EnvType.GRASS_1a && arrDisGrass1a.Count > 0) {
			pEnv = arrDisGrass1a[0] as GameObject;
			arrDisGrass1a.RemoveAt(0);
		}
		else if(ppEnvTypeId == EnvType.GRASS_1b && arrDisGrass1b.Count > 0) {
			pEnv = arrDisGrass1b[0] as GameObject;
			arrDisGrass1b.RemoveAt(0);
		}
		else if(ppEnvTypeId == EnvType.ROCK_1a && arrDisRock1a.Count > 0) {
			pEnv = arrDisRock1a[0] as GameObject;
			arrDisRock1a.RemoveAt(0);
		}
		
		return pEnv;
	}
	
	/// <summary>
	/// Hides the object, clears its record's deployed flag so checkSegVis can spawn it again in
	/// range, and pools it. If the node is missing, it only logs and the object goes to no pool.
	/// </summary>
	public void disableEnv(GameObject goItem) {
		mbvStEnv pStEnv = goItem.GetComponent<mbvStEnv>();
		pStEnv.isActive = false;
		goItem.SetActive(false);
		
		EnvNode theEnvNode = getEnvNode(pStEnv.ccvSegX, pStEnv.ccvSegZ);
		if(theEnvNode != null) {
			
			if(pStEnv.ccvEnvTypeId == EnvType.TREE_1a) {
				EnvNodeTree theEnvNodeTree = theEnvNode.getEnvNodeTree(pStEnv.ccvEnvNodeId);
				theEnvNodeTree.isVisDeployed = false;
				arrDisTree1a.Add(goItem);
			}
			else if(pStEnv.ccvEnvTypeId == EnvType.TREE_1b) {
				EnvNodeTree theEnvNodeTree = theEnvNode.getEnvNodeTree(pStEnv.ccvEnvNodeId);
				theEnvNodeTree.isVisDeployed = false;
				arrDisTree1b.Add(goItem);
			}
			else if(pStEnv.ccvEnvTypeId == EnvType.GRASS_1a) {
				EnvNodeGrass theEnvNodeGrass = theEnvNode.getEnvNodeGrass(pStEnv.ccvEnvNodeId);
				theEnvNodeGrass.isVisDeployed = false;
				arrDisGrass1a.Add(goItem);
			}
			else if(pStEnv.ccvEnvTypeId == EnvType.GRASS_1b) {
				EnvNodeGrass theEnvNodeGrass = theEnvNode.getEnvNodeGrass(pStEnv.ccvEnvNodeId);
				theEnvNodeGrass.isVisDeployed = false;
				arrDisGrass1b.Add(goItem);
			}
			else if(pStEnv.ccvEnvTypeId == EnvType.STAIN_1a) {
				EnvNodeStain theEnvNodeStain = theEnvNode.getEnvNodeStain(pStEnv.ccvEnvNodeId);
				theEnvNodeStain.isVisDeployed = false;
				arrDisStain1a.Add(goItem);
			}
			else if(pStEnv.ccvEnvTypeId == EnvType.STAIN_1b) {
				EnvNodeStain theEnvNodeStain = theEnvNode.getEnvNodeStain(pStEnv.ccvEnvNodeId);
				theEnvNodeStain.isVisDeployed = false;
				arrDisStain1b.Add(goItem);
			}
			else if(pStEnv.ccvEnvTypeId == EnvType.STAIN_1c) {
				EnvNodeStain theEnvNodeStain = theEnvNode.getEnvNodeStain(pStEnv.ccvEnvNodeId);
				theEnvNodeStain.isVisDeployed = false;
				arrDisStain1c.Add(goItem);
			}
			else if(pStEnv.ccvEnvTypeId == EnvType.ROCK_1a) {
				EnvNodeRock theEnvNodeRock = theEnvNode.getEnvNodeRock(pStEnv.ccvEnvNodeId);
				theEnvNodeRock.isVisDeployed = false;
				arrDisRock1a.Add(goItem);
			}
			
			// Record ids start at 1, so 0 ties the object to no record.
			pStEnv.ccvEnvNodeId = 0;
		}
		else {
			scrCore.addLog("ERRORR EnvMain.disableEnv v1");
		}
	}
	
	/// <summary>
	/// Otherwise it instantiates from the matching scrCore template with the next ccvLastEnvId,
	/// starting at 1.
	/// </summary>
	public GameObject genEnv(int ppEnvTypeId, Vector3 ppPos, int ppAngle, bool isActive) {
		GameObject goEnv = getDisableEnv(ppEnvTypeId);
		
		Quaternion rot = Quaternion.Euler(0, ppAngle, 0);
		
		if(goEnv == null) {
			ccvLastEnvId++;
			
			if(ppEnvTypeId == EnvType.TREE_1a) goEnv = scrCore.genObj(scrCore.goEnv_Tree1a, ppPos, rot);
			else if(ppEnvTypeId == EnvType.TREE_1b) goEnv = scrCore.genObj(scrCore.goEnv_Tree1b, ppPos, rot);
			else if(ppEnvTypeId == EnvType.GRASS_1a) goEnv = scrCore.genObj(scrCore.goEnv_Grass1a, ppPos, rot);
			else if(ppEnvTypeId == EnvType.GRASS_1b) goEnv = scrCore.genObj(scrCore.goEnv_Grass1b, ppPos, rot);
			else if(ppEnvTypeId == EnvType.STAIN_1a) goEnv = scrCore.genObj(scrCore.goEnv_Stain1a, ppPos, rot);
			else if(ppEnvTypeId == EnvType.STAIN_1b) goEnv = scrCore.genObj(scrCore.goEnv_Stain1b, ppPos, rot);
			else if(ppEnvTypeId == EnvType.STAIN_1c) goEnv = scrCore.genObj(scrCore.goEnv_Stain1c, ppPos, rot);
			else if(ppEnvTypeId == EnvType.ROCK_1a) goEnv = scrCore.genObj(scrCore.goEnv_Rock1a, ppPos, rot);
			
			goEnv.GetComponent<mbvStEnv>().goCore = goCore;
			goEnv.GetComponent<mbvStEnv>().ccvEnvId = ccvLastEnvId;
			goEnv.GetComponent<mbvStEnv>().ccvEnvTypeId = ppEnvTypeId;
			// setName uses the type code that initComp fills in, so initComp must run first.
			goEnv.GetComponent<mbvStEnv>().initComp();
			goEnv.GetComponent<mbvStEnv>().setName();
			arrEnvs.Add(goEnv);
		}
		else {
			// Pools are per type, so reused objects keep their id and type and only placement
			// changes.
			goEnv.transform.position = ppPos;
			goEnv.transform.rotation = rot;
		}
		
		if(goEnv) {
			goEnv.GetComponent<mbvStEnv>().isActive = isActive;
			goEnv.SetActive(isActive);
		}
		else {
			scrCore.addLog("added Env NOT FOUNDED");
		}
		
		return goEnv;
	}
}
