// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms,
// with Unity's null rules for destroyed objects and Instantiate cloning a whole hierarchy.
// Plain own code with only the members the game and its host call; not Unity's source.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string ccvName = string.Empty;
		internal bool isDestroyed;
		internal bool isDestroyPending;

		public virtual string name { get { return this.ccvName; } set { this.ccvName = value; } }

		// A destroyed object counts as null, as in Unity.
		public static implicit operator bool(Object ppObj) { return !(ppObj is null) && !ppObj.isDestroyed; }

		public static bool operator ==(Object ppA, Object ppB)
		{
			if (!ppA || !ppB) return !ppA && !ppB;
			return ReferenceEquals(ppA, ppB);
		} // func

		public static bool operator !=(Object ppA, Object ppB) { return !(ppA == ppB); }
		/// <summary>
		/// Equals compares references only, so a destroyed object is not Equal to null here, unlike
		/// Unity, where Equals follows the same null rule as the == operator.
		/// </summary>
		public override bool Equals(object ppObj) { return ReferenceEquals(this, ppObj); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Only a GameObject can be the original here: a component passed in fails the cast and
		/// throws. Unity also accepts a component, clones its game object and returns the cloned
		/// component.
		/// </summary>
		public static Object Instantiate(Object ppOriginal, Vector3 ppPos, Quaternion ppRot)
		{
			Dictionary<object, object> vvMap = new Dictionary<object, object>();
			GameObject vvClone = Engine.cloneHierarchy((GameObject)ppOriginal, vvMap);
			vvClone.name = ppOriginal.name + "(Clone)";
			foreach (object vvItem in vvMap.Values)
			{
				Engine.repointFields(vvItem as Component, vvMap);
			}
			vvClone.transform.position = ppPos;
			vvClone.transform.rotation = ppRot;
			Engine.awakeHierarchy(vvClone);
			return vvClone;
		} // func

		// Takes effect at the end of the frame; null is ignored.
		public static void Destroy(Object ppObj)
		{
			if (ppObj)
			{
				ppObj.isDestroyPending = true;
				Engine.arrDestroys.Add(ppObj);
				Engine.ccvVersion++;
			}
		} // func

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			if (typeof(T) == typeof(GameObject))
			{
				return Engine.arrObjects.Where(vvGo => vvGo && vvGo.activeInHierarchy).Cast<T>().ToArray();
			}
			return Engine.arrObjects.Where(vvGo => vvGo && vvGo.activeInHierarchy).SelectMany(vvGo => vvGo.arrComponents.OfType<T>()).ToArray();
		} // func
	} // cls

	public class GameObject : Object
	{
		internal List<Component> arrComponents = new List<Component>();
		internal bool ccvActiveSelf = true;
		internal Transform trTransform;

		/// <summary>
		/// A plain field, so any string is taken as a tag; Unity throws when a tag that is not
		/// defined in the project is set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string ppName, params Type[] ppComponents)
		{
			this.name = ppName;
			this.trTransform = ppComponents.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			this.trTransform.gameObject = this;
			this.arrComponents.Add(this.trTransform);
			Engine.arrObjects.Add(this);
			Engine.ccvVersion++;
			foreach (Type vvType in ppComponents.Where(vvType => vvType != typeof(RectTransform)))
			{
				this.AddComponent(vvType);
			}
		} // func

		public Transform transform { get { return this.trTransform; } }
		public bool activeSelf { get { return this.ccvActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return this.ccvActiveSelf && (this.trTransform.trParent is null || this.trTransform.trParent.gameObject.activeInHierarchy); }
		} // func

		public void SetActive(bool ppValue)
		{
			this.ccvActiveSelf = ppValue;
			Engine.ccvVersion++;
			if (ppValue)
			{
				Engine.awakeHierarchy(this);
			}
		} // func

		public T AddComponent<T>() where T : Component { return (T)this.AddComponent(typeof(T)); }

		public Component AddComponent(Type ppType)
		{
			Component vvComp = (Component)Activator.CreateInstance(ppType);
			vvComp.gameObject = this;
			this.arrComponents.Add(vvComp);
			Engine.ccvVersion++;
			if (vvComp is MonoBehaviour)
			{
				Engine.arrScripts.Add((MonoBehaviour)vvComp);
				if (this.activeInHierarchy)
				{
					Engine.awake((MonoBehaviour)vvComp);
				}
			}
			return vvComp;
		} // func

		public T GetComponent<T>() { return this.arrComponents.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() { return this.GetComponentsInChildren<T>().FirstOrDefault(); }

		// Self first, then the children depth first; inactive objects only when asked.
		public T[] GetComponentsInChildren<T>(bool ppIncludeInactive = false)
		{
			List<T> vvList = new List<T>();
			this.collectComponents(vvList, ppIncludeInactive);
			return vvList.ToArray();
		} // func

		private void collectComponents<T>(List<T> ppList, bool ppIncludeInactive)
		{
			if (!ppIncludeInactive && !this.activeInHierarchy) return;
			ppList.AddRange(this.arrComponents.OfType<T>());
			foreach (Transform vvChild in this.trTransform.arrChildren)
			{
				vvChild.gameObject.collectComponents(ppList, ppIncludeInactive);
			}
		} // func

		// Calls the method on every script of the object; ppValue, when given, is its one argument.
		public void SendMessage(string ppMethodName, object ppValue = null)
		{
			int vvCount = 0;
			foreach (MonoBehaviour vvScript in this.arrComponents.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo vvMethod = Engine.findMethod(vvScript.GetType(), ppMethodName, ppValue == null ? 0 : 1);
				if (vvMethod != null)
				{
					object[] vvArgs = ppValue == null ? null : new object[] { Convert.ChangeType(ppValue, vvMethod.GetParameters()[0].ParameterType) };
					Engine.invoke(vvScript, vvMethod, vvArgs);
					vvCount++;
				}
			}
			// The missing receiver is only reported through Debug.Log here; Unity's default for
			// SendMessage reports it as an error.
			if (vvCount == 0)
			{
				Debug.Log("SendMessage " + ppMethodName + " has no receiver on " + this.name + "!");
			}
		} // func

		// Active objects only, as in Unity.
		public static GameObject Find(string ppName)
		{
			return Engine.arrObjects.FirstOrDefault(vvGo => vvGo && vvGo.activeInHierarchy && vvGo.name == ppName);
		} // func
	} // cls

	public class Component : Object
	{
		internal GameObject goOwner;

		public GameObject gameObject { get { return this.goOwner; } internal set { this.goOwner = value; } }
		public Transform transform { get { return this.goOwner.transform; } }
		public override string name { get { return this.goOwner.name; } set { this.goOwner.name = value; } }
		public string tag { get { return this.goOwner.tag; } }

		public T GetComponent<T>() { return this.goOwner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return this.goOwner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool ppIncludeInactive = false) { return this.goOwner.GetComponentsInChildren<T>(ppIncludeInactive); }

		// A copy for a cloned object; engine state starts afresh.
		internal virtual Component cloneFor(GameObject ppOwner)
		{
			Component vvCopy = (Component)this.MemberwiseClone();
			vvCopy.goOwner = ppOwner;
			vvCopy.isDestroyed = false;
			vvCopy.isDestroyPending = false;
			return vvCopy;
		} // func
	} // cls

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled here only stores the flag; Unity also calls OnEnable or OnDisable on the
		/// script when the value changes.
		/// </summary>
		public bool enabled { get; set; } = true;
	} // cls

	public class MonoBehaviour : Behaviour
	{
		internal bool isAwoken;
		internal bool isStarted;

		internal override Component cloneFor(GameObject ppOwner)
		{
			MonoBehaviour vvCopy = (MonoBehaviour)base.cloneFor(ppOwner);
			vvCopy.isAwoken = false;
			vvCopy.isStarted = false;
			return vvCopy;
		} // func
	} // cls

	public class Transform : Component
	{
		internal Transform trParent;
		internal List<Transform> arrChildren = new List<Transform>();
		private Quaternion quaLocal = Quaternion.identity;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get { return this.quaLocal; } set { this.quaLocal = value.normalized; } }
		public Transform parent { get { return this.trParent; } }

		internal Vector3 lossyScale
		{
			get { return this.trParent is null ? this.localScale : Vector3.Scale(this.trParent.lossyScale, this.localScale); }
		} // func

		public Vector3 position
		{
			get
			{
				if (this.trParent is null) return this.localPosition;
				return this.trParent.position + this.trParent.rotation * Vector3.Scale(this.trParent.lossyScale, this.localPosition);
			}
			set
			{
				if (this.trParent is null) { this.localPosition = value; return; }
				Vector3 vvLocal = Quaternion.Inverse(this.trParent.rotation) * (value - this.trParent.position);
				this.localPosition = Vector3.Scale(vvLocal, inverse(this.trParent.lossyScale));
			}
		} // func

		public Quaternion rotation
		{
			get { return this.trParent is null ? this.quaLocal : this.trParent.rotation * this.quaLocal; }
			set { this.localRotation = this.trParent is null ? value : Quaternion.Inverse(this.trParent.rotation) * value; }
		} // func

		public Vector3 eulerAngles
		{
			get { return this.rotation.eulerAngles; }
			set { this.rotation = Quaternion.Euler(value); }
		} // func

		public Vector3 forward { get { return this.rotation * Vector3.forward; } }

		// Turns about the object's own axes, as Unity's Space.Self.
		public void Rotate(Vector3 ppEulers) { this.localRotation = this.quaLocal * Quaternion.Euler(ppEulers); }
		public void Rotate(float ppX, float ppY, float ppZ) { this.Rotate(new Vector3(ppX, ppY, ppZ)); }

		public void SetParent(Transform ppParent) { this.SetParent(ppParent, true); }

		public void SetParent(Transform ppParent, bool ppWorldPositionStays)
		{
			Vector3 vvPos = this.position;
			Quaternion vvRot = this.rotation;
			Vector3 vvScale = this.lossyScale;
			if (!(this.trParent is null)) this.trParent.arrChildren.Remove(this);
			this.trParent = ppParent;
			if (!(ppParent is null)) ppParent.arrChildren.Add(this);
			Engine.ccvVersion++;
			if (ppWorldPositionStays)
			{
				this.position = vvPos;
				this.rotation = vvRot;
				this.localScale = ppParent is null ? vvScale : Vector3.Scale(vvScale, inverse(ppParent.lossyScale));
			}
			Engine.awakeHierarchy(this.gameObject);
		} // func

		private static Vector3 inverse(Vector3 ppScale)
		{
			return new Vector3(ppScale.x == 0 ? 0 : 1 / ppScale.x, ppScale.y == 0 ? 0 : 1 / ppScale.y, ppScale.z == 0 ? 0 : 1 / ppScale.z);
		} // func

		internal override Component cloneFor(GameObject ppOwner)
		{
			Transform vvCopy = (Transform)base.cloneFor(ppOwner);
			vvCopy.trParent = null;
			vvCopy.arrChildren = new List<Transform>();
			return vvCopy;
		} // func
	} // cls

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
	} // cls

	public static class Resources
	{
		// Every object of the scene, hidden ones too.
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			return Engine.arrObjects.Where(vvGo => vvGo).SelectMany(vvGo => vvGo.arrComponents.Cast<Object>().Prepend(vvGo)).OfType<T>().ToArray();
		} // func
	} // cls
}
