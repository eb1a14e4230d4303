using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, with its own saved progress, and fails the test when a script
/// threw during it.
/// </summary>
public abstract class Play : IDisposable
{
	protected void start(string ppPrefs = "", RuntimePlatform ppPlatform = RuntimePlatform.LinuxPlayer)
	{
		PlayerPrefs.path = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.path, ppPrefs.Replace(' ', '\n'));
		AppValues.appMoney1 = AppValues.appMoney1_Game = AppValues.appExp = AppValues.appExp_Game = AppValues.appBuyin = 0;
		AppValues.appLevel = 1;
		AppValues.appIsLobbyLoaded = false;
		Commands.start(ppPlatform);
	} // func

	// Into the arena with enough coins, past its first second.
	protected void startArena(string ppPrefs = "Money1=1000", RuntimePlatform ppPlatform = RuntimePlatform.LinuxPlayer)
	{
		this.start(ppPrefs, ppPlatform);
		this.run("click cvsLobby click_ToArena", "wait 1.1");
	} // func

	protected string run(params string[] ppLines)
	{
		string vvOut = string.Empty;
		foreach (string vvLine in ppLines) vvOut += Commands.run(vvLine);
		return vvOut;
	} // func

	protected static mbvCore core { get { return GameObject.Find("Core").GetComponent<mbvCore>(); } }
	protected static mbvStUnit player { get { return core.scrStUnit_Deployed; } }

	protected static mbvStUnit unit(int ppTeamId, int ppUnitTypeId, int ppKindId)
	{
		return core.theUnitMain.arrUnits.Cast<GameObject>().Select(vvGo => vvGo.GetComponent<mbvStUnit>())
			.FirstOrDefault(vvUnit => vvUnit.ccvTeamId == ppTeamId && vvUnit.ccvUnitTypeId == ppUnitTypeId && vvUnit.ccvUnitKindId == ppKindId);
	} // func

	// Puts the unit straight ahead of the player's tank.
	protected static mbvStUnit ahead(mbvStUnit ppUnit, float ppDistance)
	{
		ppUnit.transform.position = player.transform.position + player.transform.forward * ppDistance;
		return ppUnit;
	} // func

	// Runs the commands and returns what the game logged meanwhile.
	protected string log(params string[] ppLines)
	{
		TextWriter vvOut = Console.Out;
		StringWriter vvLog = new StringWriter();
		Console.SetOut(vvLog);
		try { this.run(ppLines); } finally { Console.SetOut(vvOut); }
		return vvLog.ToString();
	} // func

	protected static string text(string ppObject) { return find(ppObject).GetComponent<UnityEngine.UI.Text>().text; }

	protected static GameObject find(string ppName)
	{
		return Array.Find(Resources.FindObjectsOfTypeAll<GameObject>(), vvGo => vvGo.name == ppName || Commands.path(vvGo.transform) == ppName);
	} // func

	public void Dispose()
	{
		File.Delete(PlayerPrefs.path);
		Assert.Empty(Engine.arrErrors);
	} // func
} // cls
