/*
 * Holds the tree, grass, stain and rock records of one segment. Each add method gives its record
 * the id count+1 within its own list, so ids run 1..n in insertion order and repeat across lists
 * and nodes. For this reason a record is found by segment, type and id together. Getters scan
 * linearly and return null when no id matches.
 */
using UnityEngine;
using System.Collections;

public class EnvNode
{
	public GameObject goCore;
	
	public int ccvSegX;
	public int ccvSegZ;
	public ArrayList arrEnvNodeTree   = new ArrayList();
	public ArrayList arrEnvNodeGrass  = new ArrayList();
	public ArrayList arrEnvNodeStain  = new ArrayList();
	public ArrayList arrEnvNodeRock   = new ArrayList();
	
	public EnvNode(GameObject _goCore, int _SegX, int _SegZ) {
		goCore = _goCore;
		ccvSegX = _SegX;
		ccvSegZ = _SegZ;
	}
	
	public void addEnvNodeTree(int ppEnvTypeId, float ppPosX, float ppPosZ, int ppAngle) {
		// The same id ends up on the spawned object as ccvEnvNodeId for later lookup.
		arrEnvNodeTree.Add(new EnvNodeTree(arrEnvNodeTree.Count+1, ppEnvTypeId, ccvSegX, ccvSegZ, ppPosX, ppPosZ, ppAngle));
	}
	public void addEnvNodeGrass(int ppEnvTypeId, float ppPosX, float ppPosZ, int ppAngle) {
		arrEnvNodeGrass.Add(new EnvNodeGrass(arrEnvNodeGrass.Count+1, ppEnvTypeId, ccvSegX, ccvSegZ, ppPosX, ppPosZ, ppAngle));
	}
	public void addEnvNodeStain(int ppEnvTypeId, float ppPosX, float ppPosZ, int ppAngle) {
		arrEnvNodeStain.Add(new EnvNodeStain(arrEnvNodeStain.Count+1, ppEnvTypeId, ccvSegX, ccvSegZ, ppPosX, ppPosZ, ppAngle));
	}
	public void addEnvNodeRock(int ppEnvTypeId, float ppPosX, float ppPosZ, int ppAngle) {
		arrEnvNodeRock.Add(new EnvNodeRock(arrEnvNodeRock.Count+1, ppEnvTypeId, ccvSegX, ccvSegZ, ppPosX, ppPosZ, ppAngle));
	}
	
	/// <summary>
	/// Returns the first match; 0, which disableEnv writes after releasing, matches nothing.
	/// </summary>
	public EnvNodeTree getEnvNodeTree(int ppTreeId) {
		for(int i=0; i<arrEnvNodeTree.Count; i++) {
			EnvNodeTree theItem = arrEnvNodeTree[i] as EnvNodeTree;
			if(theItem.ccvTreeId == ppTreeId) {
				return theItem;
			}
		}
		return null;
	}
	public EnvNodeGrass getEnvNodeGrass(int ppGrassId) {
		for(int i=0; i<arrEnvNodeGrass.Count; i++) {
			EnvNodeGrass theItem = arrEnvNodeGrass[i] as EnvNodeGrass;
			if(theItem.ccvGrassId == ppGrassId) {
				return theItem;
			}
		}
		return null;
	}
	public EnvNodeStain getEnvNodeStain(int ppStainId) {
		for(int i=0; i<arrEnvNodeStain.Count; i++) {
			EnvNodeStain theItem = arrEnvNodeStain[i] as EnvNodeStain;
			if(theItem.ccvStainId == ppStainId) {
				return theItem;
			}
		}
		return null;
	}
	public EnvNodeRock getEnvNodeRock(int ppRockId) {
		for(int i=0; i<arrEnvNodeRock.Count; i++) {
			EnvNodeRock theItem = arrEnvNodeRock[i] as EnvNodeRock;
			if(theItem.ccvRockId == ppRockId) {
				return theItem;
			}
		}
		return null;
	}
}
