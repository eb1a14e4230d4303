using System;
using System.IO;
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

	protected static string text(string ppObject) { return find(ppObject).GetComponent<UnityEngine.UI.Text>().text; }

	protected static GameObject find(string ppName)
	{
		return Array.Find(Resources.FindObjectsOfTypeAll<GameObject>(), vvGo => vvGo.name == ppName || Commands.path(vvGo.transform) == ppName);
	} // func

	public void Dispose()
	{
		Assert.Empty(Engine.arrErrors);
	} // func
} // cls
