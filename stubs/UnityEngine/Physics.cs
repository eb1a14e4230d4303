// Stand-in for the Unity engine (UnityEngine): plain physics with sphere colliders, contacts sent as
// OnTriggerEnter / OnCollisionEnter, rigidbodies driven by their wheels, ray and sphere casts, the
// camera's screen rays, and renderers with their materials. No rendering is done.
// Plain own code with only the members the game and its host call; not Unity's source.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;
	} // cls

	public class Rigidbody : Component
	{
		internal float ccvSpeed;

		public Vector3 velocity { get { return this.transform.forward * this.ccvSpeed; } }
	} // cls

	public class WheelCollider : Component
	{
		public float motorTorque;
		public float brakeTorque;

		public float rpm { get; internal set; }
	} // cls

	public class Collision
	{
		public GameObject gameObject;
	} // cls

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 ppOrigin, Vector3 ppDirection)
		{
			this.origin = ppOrigin;
			this.direction = ppDirection.normalized;
		} // func
	} // cls

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	} // cls

	public static class Physics
	{
		// Torque per unit of acceleration, brake torque per unit of deceleration, drag per second.
		private const float ccvTorquePerAcc = 100f;
		private const float ccvBrakePerDec = 50f;
		private const float ccvDrag = 0.2f;
		private const float ccvWheelRadius = 0.5f;

		internal static HashSet<(Collider, Collider)> arrContacts = new HashSet<(Collider, Collider)>();

		private static int ccvCacheVersion = -1;
		private static List<Collider> arrAll;
		private static List<Collider> arrSolid;
		private static List<Rigidbody> arrBodies;

		// The shown colliders and rigidbodies, found again only when the scene's structure changed.
		private static void refresh()
		{
			if (ccvCacheVersion == Engine.ccvVersion) return;
			ccvCacheVersion = Engine.ccvVersion;
			List<GameObject> arrShown = Engine.arrObjects.Where(vvGo => vvGo && !vvGo.isDestroyPending && vvGo.activeInHierarchy).ToList();
			arrAll = arrShown.SelectMany(vvGo => vvGo.arrComponents.OfType<Collider>()).Where(vvCol => vvCol.enabled).ToList();
			arrSolid = arrAll.Where(vvCol => !vvCol.isTrigger).ToList();
			arrBodies = arrShown.SelectMany(vvGo => vvGo.arrComponents.OfType<Rigidbody>()).ToList();
		} // func

		// Moves each rigidbody along its forward, then sends the contacts that began this step.
		internal static void step()
		{
			refresh();
			foreach (Rigidbody vvBody in arrBodies)
			{
				drive(vvBody);
			}

			int vvCount = arrAll.Count;
			Collider[] arrColliders = arrAll.ToArray();
			Vector3[] arrPos = arrColliders.Select(vvCol => vvCol.transform.position).ToArray();
			bool[] arrMoving = arrColliders.Select(vvCol => vvCol.isTrigger || vvCol.GetComponent<Rigidbody>() != null).ToArray();
			Transform[] arrRoots = arrColliders.Select(vvCol => root(vvCol.transform)).ToArray();
			HashSet<(Collider, Collider)> arrNow = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> arrBegun = new List<(Collider, Collider)>();
			for (int i = 0; i < vvCount; i++)
			{
				for (int j = i + 1; j < vvCount; j++)
				{
					if ((!arrMoving[i] && !arrMoving[j]) || arrRoots[i] == arrRoots[j]) continue;
					Collider vvA = arrColliders[i];
					Collider vvB = arrColliders[j];
					bool isTrigger = vvA.isTrigger || vvB.isTrigger;
					float vvReach = vvA.radius + vvB.radius;
					float vvDist = Vector3.Distance(arrPos[i], arrPos[j]);
					// Solid bodies that touch stay in contact; triggers must overlap.
					if (vvDist > vvReach + 0.01f || (isTrigger && vvDist >= vvReach)) continue;
					arrNow.Add((vvA, vvB));
					if (!isTrigger && vvDist < vvReach) separate(vvA, vvB, vvReach - vvDist);
					if (!arrContacts.Contains((vvA, vvB))) arrBegun.Add((vvA, vvB));
				}
			}
			arrContacts = arrNow;

			foreach ((Collider vvA, Collider vvB) in arrBegun)
			{
				if (vvA.isTrigger || vvB.isTrigger)
				{
					sendAll(vvA.gameObject, "OnTriggerEnter", vvB);
					sendAll(vvB.gameObject, "OnTriggerEnter", vvA);
				}
				else
				{
					sendAll(vvA.gameObject, "OnCollisionEnter", new Collision() { gameObject = vvB.gameObject });
					sendAll(vvB.gameObject, "OnCollisionEnter", new Collision() { gameObject = vvA.gameObject });
				}
			}
		} // func

		private static Transform root(Transform ppTr) { return ppTr.parent is null ? ppTr : root(ppTr.parent); }

		private static void sendAll(GameObject ppGo, string ppMessage, object ppArg)
		{
			foreach (MonoBehaviour vvScript in ppGo.arrComponents.OfType<MonoBehaviour>().ToList())
			{
				if (vvScript.enabled)
				{
					Engine.start(vvScript);
					Engine.send(vvScript, ppMessage, ppArg);
				}
			}
		} // func

		// Wheels' motor torque speeds the body up along its forward, brake torque slows it to a stop.
		private static void drive(Rigidbody ppBody)
		{
			WheelCollider[] arrWheels = ppBody.GetComponentsInChildren<WheelCollider>(true);
			float vvSpeed = ppBody.ccvSpeed + arrWheels.Sum(vvW => vvW.motorTorque) / ccvTorquePerAcc * Time.deltaTime;
			float vvBrake = arrWheels.Sum(vvW => vvW.brakeTorque) / ccvBrakePerDec * Time.deltaTime;
			vvSpeed = Math.Sign(vvSpeed) * Math.Max(0f, Math.Abs(vvSpeed) - vvBrake);
			vvSpeed -= vvSpeed * ccvDrag * Time.deltaTime;
			ppBody.ccvSpeed = vvSpeed;
			ppBody.transform.position += ppBody.velocity * Time.deltaTime;
			foreach (WheelCollider vvWheel in arrWheels)
			{
				vvWheel.rpm = vvSpeed * 60f / (2 * Mathf.PI * ccvWheelRadius);
			}
		} // func

		// Pushes solid bodies apart until they just touch; only bodies with a rigidbody move, and stop.
		private static void separate(Collider ppA, Collider ppB, float ppDepth)
		{
			Rigidbody vvBodyA = ppA.GetComponent<Rigidbody>();
			Rigidbody vvBodyB = ppB.GetComponent<Rigidbody>();
			Vector3 vvDir = (ppA.transform.position - ppB.transform.position).normalized;
			if (vvDir.sqrMagnitude == 0) vvDir = Vector3.right;
			float vvShare = vvBodyA != null && vvBodyB != null ? 0.5f : 1f;
			if (vvBodyA != null)
			{
				ppA.transform.position += vvDir * ppDepth * vvShare;
				vvBodyA.ccvSpeed = 0;
			}
			if (vvBodyB != null)
			{
				ppB.transform.position -= vvDir * ppDepth * vvShare;
				vvBodyB.ccvSpeed = 0;
			}
		} // func

		public static bool Raycast(Ray ppRay, out RaycastHit ppHit, float ppMaxDistance)
		{
			return Raycast(ppRay.origin, ppRay.direction, out ppHit, ppMaxDistance);
		} // func

		// The nearest solid collider along the ray; one that holds the origin is not hit.
		public static bool Raycast(Vector3 ppOrigin, Vector3 ppDirection, out RaycastHit ppHit, float ppMaxDistance)
		{
			ppHit = new RaycastHit() { distance = float.MaxValue };
			Vector3 vvDir = ppDirection.normalized;
			refresh();
			foreach (Collider vvCol in arrSolid)
			{
				Vector3 vvOc = ppOrigin - vvCol.transform.position;
				float vvC = vvOc.sqrMagnitude - vvCol.radius * vvCol.radius;
				float vvB = Vector3.Dot(vvOc, vvDir);
				float vvDisc = vvB * vvB - vvC;
				if (vvC <= 0 || vvDisc < 0) continue;
				float vvT = -vvB - Mathf.Sqrt(vvDisc);
				if (vvT >= 0 && vvT <= ppMaxDistance && vvT < ppHit.distance)
				{
					ppHit = new RaycastHit() { collider = vvCol, distance = vvT };
				}
			}
			return ppHit.collider != null;
		} // func

		// Every solid collider that a sphere moved along the direction touches, from the start on.
		public static RaycastHit[] SphereCastAll(Vector3 ppOrigin, float ppRadius, Vector3 ppDirection, float ppMaxDistance)
		{
			Vector3 vvDir = ppDirection.normalized;
			List<RaycastHit> arrHits = new List<RaycastHit>();
			refresh();
			foreach (Collider vvCol in arrSolid)
			{
				float vvT = Math.Clamp(Vector3.Dot(vvCol.transform.position - ppOrigin, vvDir), 0f, ppMaxDistance);
				if (Vector3.Distance(ppOrigin + vvDir * vvT, vvCol.transform.position) <= ppRadius + vvCol.radius)
				{
					arrHits.Add(new RaycastHit() { collider = vvCol, distance = vvT });
				}
			}
			return arrHits.ToArray();
		} // func
	} // cls

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		private static Camera camMain;

		// The first enabled camera of the scene, kept until it is gone.
		public static Camera main
		{
			get
			{
				if (!(camMain && camMain.enabled && camMain.gameObject.activeInHierarchy))
				{
					camMain = FindObjectsOfType<Camera>().FirstOrDefault(vvCam => vvCam.enabled);
				}
				return camMain;
			}
		} // func

		public Ray ScreenPointToRay(Vector3 ppPos)
		{
			float vvTan = Mathf.Tan(this.fieldOfView / 2 / Mathf.Rad2Deg);
			float vvX = (ppPos.x / Screen.width * 2 - 1) * vvTan * Screen.width / Screen.height;
			float vvY = (ppPos.y / Screen.height * 2 - 1) * vvTan;
			return new Ray(this.transform.position, this.transform.rotation * new Vector3(vvX, vvY, 1));
		} // func
	} // cls

	public class Material
	{
		private Dictionary<string, Color> arrColors = new Dictionary<string, Color>();

		public string name;
		public Color color = Color.white;

		public Material(string ppName) { this.name = ppName; }

		public Material(Material ppSource)
		{
			this.name = ppSource.name;
			this.color = ppSource.color;
			this.arrColors = new Dictionary<string, Color>(ppSource.arrColors);
		} // func

		public Color GetColor(string ppName) { return this.arrColors.TryGetValue(ppName, out Color vvColor) ? vvColor : Color.white; }
		public void SetColor(string ppName, Color ppColor) { this.arrColors[ppName] = ppColor; }
	} // cls

	public class Renderer : Component
	{
		private Material[] arrShared = new Material[0];
		private Material[] arrInstances;

		public bool enabled = true;

		// As in Unity, reading gives this renderer its own copies of the materials.
		public Material[] materials
		{
			get
			{
				if (this.arrInstances == null)
				{
					this.arrInstances = this.arrShared.Select(vvMat => new Material(vvMat) { name = vvMat.name + " (Instance)" }).ToArray();
				}
				return this.arrInstances;
			}
			set
			{
				this.arrShared = value;
				this.arrInstances = null;
			}
		} // func

		internal override Component cloneFor(GameObject ppOwner)
		{
			Renderer vvCopy = (Renderer)base.cloneFor(ppOwner);
			vvCopy.arrInstances = null;
			return vvCopy;
		} // func
	} // cls

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer { }
}
