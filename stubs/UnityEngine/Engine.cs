// Stand-in for the Unity engine (UnityEngine): the frame loop that a Unity player runs, scripts'
// messages called by reflection, scenes loaded through builders the host registers, and Time,
// Input, Application, PlayerPrefs, Debug and Screen.
// Plain own code with only the members the game and its host call; not Unity's source.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, OSXEditor, OSXPlayer, LinuxEditor, LinuxPlayer, Android, IPhonePlayer }

	public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	/// <summary>
	/// What the host drives: scenes, frames and input. Unity has no such class; the player does this part.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> arrObjects = new List<GameObject>();
		internal static List<MonoBehaviour> arrScripts = new List<MonoBehaviour>();
		internal static List<Object> arrDestroys = new List<Object>();
		private static Dictionary<string, Action> arrSceneBuilders = new Dictionary<string, Action>();
		private static Dictionary<(Type, string, int), MethodInfo> arrMethods = new Dictionary<(Type, string, int), MethodInfo>();
		private static string ccvLoadPending;

		// Grows whenever objects are made, shown, hidden, moved in the hierarchy or destroyed.
		internal static int ccvVersion;

		public static string ccvSceneName { get; private set; }
		public static bool isQuit { get; internal set; }
		// Exceptions thrown by scripts: logged and counted, and the frame goes on, as in Unity.
		public static List<string> arrErrors = new List<string>();

		public static void registerScene(string ppName, Action ppBuilder) { arrSceneBuilders[ppName] = ppBuilder; }

		// Starts afresh: no objects, time 0, no input, no pending load.
		public static void reset()
		{
			destroyAll();
			Time.time = 0;
			isQuit = false;
			ccvLoadPending = null;
			ccvSceneName = null;
			arrErrors.Clear();
			Input.reset();
		} // func

		public static void loadScene(string ppName)
		{
			destroyAll();
			ccvSceneName = ppName;
			arrSceneBuilders[ppName]();
			// As in Unity, the loaded scene's scripts start, in the order they were added, before anything else reaches them.
			callAll(null);
		} // func

		private static void destroyAll()
		{
			ccvVersion++;
			arrObjects.ForEach(markDestroyed);
			arrObjects.Clear();
			arrScripts.Clear();
			arrDestroys.Clear();
			Physics.arrContacts.Clear();
		} // func

		// One frame: Start where pending (it also comes before any other message to a script), FixedUpdate, physics, Update, destroys, a pending scene load.
		public static void step()
		{
			Time.time += Time.deltaTime;
			callAll(null);
			callAll("FixedUpdate");
			Physics.step();
			callAll("Update");
			processDestroys();
			Input.endFrame();
			if (ccvLoadPending != null)
			{
				string vvName = ccvLoadPending;
				ccvLoadPending = null;
				loadScene(vvName);
			}
		} // func

		internal static void requestLoad(string ppName) { ccvLoadPending = ppName; }

		private static void callAll(string ppMessage)
		{
			foreach (MonoBehaviour vvScript in arrScripts.ToList())
			{
				if (vvScript && vvScript.enabled && vvScript.gameObject.activeInHierarchy)
				{
					start(vvScript);
					if (ppMessage != null) send(vvScript, ppMessage, null);
				}
			}
		} // func

		internal static void start(MonoBehaviour ppScript)
		{
			awake(ppScript);
			if (!ppScript.isStarted)
			{
				ppScript.isStarted = true;
				send(ppScript, "Start", null);
			}
		} // func

		internal static void awake(MonoBehaviour ppScript)
		{
			if (!ppScript.isAwoken)
			{
				ppScript.isAwoken = true;
				send(ppScript, "Awake", null);
			}
		} // func

		internal static void awakeHierarchy(GameObject ppGo)
		{
			foreach (MonoBehaviour vvScript in ppGo.GetComponentsInChildren<MonoBehaviour>())
			{
				awake(vvScript);
			}
		} // func

		// Sends a message to one script, when its class (or a base) declares it.
		internal static void send(MonoBehaviour ppScript, string ppMessage, object ppArg)
		{
			MethodInfo vvMethod = findMethod(ppScript.GetType(), ppMessage, ppArg == null ? 0 : 1);
			if (vvMethod != null)
			{
				invoke(ppScript, vvMethod, ppArg == null ? null : new object[] { ppArg });
			}
		} // func

		internal static MethodInfo findMethod(Type ppType, string ppName, int ppArgCount)
		{
			if (!arrMethods.TryGetValue((ppType, ppName, ppArgCount), out MethodInfo vvMethod))
			{
				for (Type vvType = ppType; vvType != null && vvMethod == null; vvType = vvType.BaseType)
				{
					vvMethod = vvType.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(vvM => vvM.Name == ppName && vvM.GetParameters().Length == ppArgCount);
				}
				arrMethods[(ppType, ppName, ppArgCount)] = vvMethod;
			}
			return vvMethod;
		} // func

		internal static void invoke(MonoBehaviour ppScript, MethodInfo ppMethod, object[] ppArgs)
		{
			try
			{
				ppMethod.Invoke(ppScript, ppArgs);
			}
			catch (TargetInvocationException ex)
			{
				string vvError = ppScript.GetType().Name + "." + ppMethod.Name + ": " + ex.InnerException;
				arrErrors.Add(vvError);
				Console.Error.WriteLine(vvError);
			}
		} // func

		private static void processDestroys()
		{
			ccvVersion++;
			foreach (Object vvObj in arrDestroys.ToList())
			{
				GameObject vvGo = vvObj as GameObject;
				if (vvGo != null)
				{
					if (!(vvGo.transform.trParent is null)) vvGo.transform.trParent.arrChildren.Remove(vvGo.transform);
					foreach (Transform vvTr in vvGo.GetComponentsInChildren<Transform>(true))
					{
						markDestroyed(vvTr.gameObject);
						arrObjects.Remove(vvTr.gameObject);
						arrScripts.RemoveAll(vvS => vvS.gameObject == vvTr.gameObject);
					}
				}
				vvObj.isDestroyed = true;
			}
			arrDestroys.Clear();
		} // func

		// An object and its components count as null from now on.
		private static void markDestroyed(GameObject ppGo)
		{
			ppGo.isDestroyed = true;
			ppGo.arrComponents.ForEach(vvComp => vvComp.isDestroyed = true);
		} // func

		internal static GameObject cloneHierarchy(GameObject ppSource, Dictionary<object, object> ppMap)
		{
			GameObject vvClone = new GameObject(ppSource.name);
			vvClone.tag = ppSource.tag;
			vvClone.ccvActiveSelf = ppSource.activeSelf;
			vvClone.arrComponents.Clear();
			ppMap[ppSource] = vvClone;
			foreach (Component vvComp in ppSource.arrComponents)
			{
				Component vvCopy = vvComp.cloneFor(vvClone);
				vvClone.arrComponents.Add(vvCopy);
				ppMap[vvComp] = vvCopy;
				if (vvCopy is Transform) vvClone.trTransform = (Transform)vvCopy;
				if (vvCopy is MonoBehaviour) arrScripts.Add((MonoBehaviour)vvCopy);
			}
			foreach (Transform vvChild in ppSource.transform.arrChildren)
			{
				Transform vvChildClone = cloneHierarchy(vvChild.gameObject, ppMap).transform;
				vvChildClone.trParent = vvClone.transform;
				vvClone.transform.arrChildren.Add(vvChildClone);
			}
			return vvClone;
		} // func

		// Fields that referred inside the original hierarchy now refer to the clones.
		internal static void repointFields(Component ppComp, Dictionary<object, object> ppMap)
		{
			if (ppComp == null || ppComp is Transform) return;
			for (Type vvType = ppComp.GetType(); vvType != typeof(Component); vvType = vvType.BaseType)
			{
				foreach (FieldInfo vvField in vvType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object vvValue = vvField.GetValue(ppComp);
					if (vvValue is Object && ppMap.TryGetValue(vvValue, out object vvClone))
					{
						vvField.SetValue(ppComp, vvClone);
					}
				}
			}
		} // func
	} // cls

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
	} // cls

	public struct Touch
	{
		public Vector2 position;
	} // cls

	/// <summary>
	/// Input for the current frame, set by the host through the press/release/mouse members.
	/// </summary>
	public static class Input
	{
		private static HashSet<KeyCode> arrHeld = new HashSet<KeyCode>();
		private static HashSet<KeyCode> arrDown = new HashSet<KeyCode>();
		private static HashSet<KeyCode> arrUp = new HashSet<KeyCode>();
		private static bool isMouseDown;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return 0; } }

		public static bool GetKeyDown(KeyCode ppKey) { return arrDown.Contains(ppKey); }
		public static bool GetKeyUp(KeyCode ppKey) { return arrUp.Contains(ppKey); }
		public static bool GetMouseButtonDown(int ppButton) { return ppButton == 0 && isMouseDown; }
		public static Touch GetTouch(int ppIndex) { throw new ArgumentOutOfRangeException(nameof(ppIndex)); }

		public static void pressKey(KeyCode ppKey)
		{
			if (arrHeld.Add(ppKey)) arrDown.Add(ppKey);
		} // func

		public static void releaseKey(KeyCode ppKey)
		{
			if (arrHeld.Remove(ppKey)) arrUp.Add(ppKey);
		} // func

		public static void setMouse(float ppX, float ppY) { mousePosition = new Vector3(ppX, ppY, 0); }
		public static void clickMouse() { isMouseDown = true; }

		internal static void endFrame()
		{
			arrDown.Clear();
			arrUp.Clear();
			isMouseDown = false;
		} // func

		internal static void reset()
		{
			endFrame();
			arrHeld.Clear();
			mousePosition = Vector3.zero;
		} // func
	} // cls

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

		// The scene changes at the end of the frame.
		public static void LoadLevel(string ppName) { Engine.requestLoad(ppName); }
		public static void Quit() { Engine.isQuit = true; }
	} // cls

	/// <summary>
	/// Whole numbers by key, kept in a text file of key=value lines.
	/// </summary>
	public static class PlayerPrefs
	{
		private static string ccvPath = "PlayerPrefs.txt";
		private static Dictionary<string, int> arrValues;

		public static string path
		{
			get { return ccvPath; }
			set { ccvPath = value; arrValues = null; }
		} // func

		private static Dictionary<string, int> values
		{
			get
			{
				if (arrValues == null)
				{
					arrValues = new Dictionary<string, int>();
					if (File.Exists(ccvPath))
					{
						foreach (string vvLine in File.ReadAllLines(ccvPath))
						{
							string[] vvParts = vvLine.Split('=');
							if (vvParts.Length == 2 && int.TryParse(vvParts[1], out int vvValue)) arrValues[vvParts[0]] = vvValue;
						}
					}
				}
				return arrValues;
			}
		} // func

		public static int GetInt(string ppKey, int ppDefault = 0) { return values.TryGetValue(ppKey, out int vvValue) ? vvValue : ppDefault; }
		public static void SetInt(string ppKey, int ppValue) { values[ppKey] = ppValue; }
		public static void Save() { File.WriteAllLines(ccvPath, values.Select(vvItem => vvItem.Key + "=" + vvItem.Value)); }
	} // cls

	public static class Debug
	{
		public static void Log(object ppMessage) { Console.WriteLine(ppMessage); }
	} // cls

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	} // cls
}
