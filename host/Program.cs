using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the part of the Unity player. Loads scnLobby, then runs one typed command a
/// line from standard input until quit, the end of input, or Application.Quit.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		RuntimePlatform vvPlatform = RuntimePlatform.LinuxPlayer;
		if (args.Length > 0)
		{
			vvPlatform = Enum.Parse<RuntimePlatform>(args[0], true);
		}
		Commands.start(vvPlatform);

		string vvLine;
		while (!Engine.isQuit && (vvLine = Console.ReadLine()) != null)
		{
			Console.Write(Commands.run(vvLine));
		}
	} // func
} // cls

public static class Commands
{
	/// <summary>
	/// Registers the scenes, loads scnLobby and runs its first frame.
	/// </summary>
	public static void start(RuntimePlatform ppPlatform)
	{
		Engine.reset();
		Application.platform = ppPlatform;
		Engine.registerScene("scnLobby", Scenes.buildLobby);
		Engine.registerScene("scnArena", Scenes.buildArena);
		Engine.loadScene("scnLobby");
		Engine.step();
	} // func

	/// <summary>
	/// Runs one command and returns what it prints. Input commands take effect in one frame.
	/// </summary>
	public static string run(string ppLine)
	{
		string[] arrWords = ppLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (arrWords.Length == 0 || arrWords[0].StartsWith("#")) return string.Empty;

		try
		{
			switch (arrWords[0])
			{
				case "click":
					// A button's target may be hidden; a shown object of the name comes first.
					GameObject vvGo = GameObject.Find(arrWords[1]);
					if (vvGo == null) vvGo = Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(vvItem => vvItem.name == arrWords[1]);
					if (vvGo == null) return "no object " + arrWords[1] + "\n";
					vvGo.SendMessage(arrWords[2], arrWords.Length > 3 ? (object)int.Parse(arrWords[3]) : null);
					Engine.step();
					return string.Empty;
				case "press":
					Input.pressKey(Enum.Parse<KeyCode>(arrWords[1], true));
					Engine.step();
					return string.Empty;
				case "release":
					Input.releaseKey(Enum.Parse<KeyCode>(arrWords[1], true));
					Engine.step();
					return string.Empty;
				case "mouse":
					Input.setMouse(float.Parse(arrWords[1]), float.Parse(arrWords[2]));
					return string.Empty;
				case "tap":
					Input.clickMouse();
					Engine.step();
					return string.Empty;
				case "wait":
					int vvFrames = (int)Math.Round(double.Parse(arrWords[1]) / Time.deltaTime);
					for (int i = 0; i < vvFrames && !Engine.isQuit; i++)
					{
						Engine.step();
					}
					return string.Empty;
				case "show":
					return show();
				case "quit":
					Application.Quit();
					return string.Empty;
			}
		}
		catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is IndexOutOfRangeException)
		{
			return "bad command: " + ppLine + "\n";
		}
		return "unknown command: " + ppLine + "\n";
	} // func

	/// <summary>
	/// The scene, every shown text and image by its object's path, and every unit.
	/// </summary>
	public static string show()
	{
		StringBuilder vvOut = new StringBuilder();
		vvOut.Append("scene " + Engine.ccvSceneName + " time " + Time.time.ToString("F2") + "\n");
		foreach (Behaviour vvText in GameObject.FindObjectsOfType<Behaviour>().Where(vvB => (vvB is Text || vvB is GUIText) && isShown(vvB)))
		{
			string vvValue = vvText is Text ? ((Text)vvText).text : ((GUIText)vvText).text;
			vvOut.Append("text " + path(vvText.transform) + ": " + vvValue.Replace("\n", " | ") + "\n");
		}
		foreach (Image vvImage in GameObject.FindObjectsOfType<Image>().Where(isShown))
		{
			vvOut.Append("image " + path(vvImage.transform) + " at " + vvImage.transform.localPosition + "\n");
		}
		foreach (mbvStUnit vvUnit in GameObject.FindObjectsOfType<mbvStUnit>())
		{
			vvOut.Append("unit " + vvUnit.name + " team " + vvUnit.ccvTeamId + " kind " + vvUnit.ccvUnitKindId
				+ " health " + vvUnit.ccvHealth + " pos " + vvUnit.transform.position + "\n");
		}
		return vvOut.ToString();
	} // func

	// Enabled, under a canvas (a GUIText needs none) and under no disabled canvas.
	private static bool isShown(Behaviour ppItem)
	{
		if (!ppItem.enabled) return false;
		bool hasCanvas = ppItem is GUIText;
		for (Transform vvTr = ppItem.transform; vvTr != null; vvTr = vvTr.parent)
		{
			Canvas vvCanvas = vvTr.GetComponent<Canvas>();
			if (vvCanvas != null && !vvCanvas.enabled) return false;
			hasCanvas |= vvCanvas != null;
		}
		return hasCanvas;
	} // func

	public static string path(Transform ppTr)
	{
		return ppTr.parent == null ? ppTr.name : path(ppTr.parent) + "/" + ppTr.name;
	} // func
} // cls
