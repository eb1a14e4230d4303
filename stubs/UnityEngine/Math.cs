// Stand-in for the Unity engine (UnityEngine): vectors, quaternions, colours, Mathf and Random.
// Plain own code with only the members the game and its host call; not Unity's source.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float ppX, float ppY)
		{
			this.x = ppX;
			this.y = ppY;
		} // func

		public override string ToString() { return "(" + this.x.ToString("F1") + ", " + this.y.ToString("F1") + ")"; }
	} // cls

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float ppX, float ppY, float ppZ)
		{
			this.x = ppX;
			this.y = ppY;
			this.z = ppZ;
		} // func

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float sqrMagnitude { get { return this.x * this.x + this.y * this.y + this.z * this.z; } }
		public float magnitude { get { return (float)Math.Sqrt(this.sqrMagnitude); } }

		public Vector3 normalized
		{
			get
			{
				float vvLen = this.magnitude;
				return vvLen > 1e-5f ? this / vvLen : zero;
			}
		} // func

		public static float Distance(Vector3 ppA, Vector3 ppB) { return (ppA - ppB).magnitude; }
		public static float Dot(Vector3 ppA, Vector3 ppB) { return ppA.x * ppB.x + ppA.y * ppB.y + ppA.z * ppB.z; }

		public static Vector3 Cross(Vector3 ppA, Vector3 ppB)
		{
			return new Vector3(ppA.y * ppB.z - ppA.z * ppB.y, ppA.z * ppB.x - ppA.x * ppB.z, ppA.x * ppB.y - ppA.y * ppB.x);
		} // func

		public static Vector3 Scale(Vector3 ppA, Vector3 ppB) { return new Vector3(ppA.x * ppB.x, ppA.y * ppB.y, ppA.z * ppB.z); }

		public static Vector3 operator +(Vector3 ppA, Vector3 ppB) { return new Vector3(ppA.x + ppB.x, ppA.y + ppB.y, ppA.z + ppB.z); }
		public static Vector3 operator -(Vector3 ppA, Vector3 ppB) { return new Vector3(ppA.x - ppB.x, ppA.y - ppB.y, ppA.z - ppB.z); }
		public static Vector3 operator -(Vector3 ppA) { return new Vector3(-ppA.x, -ppA.y, -ppA.z); }
		public static Vector3 operator *(Vector3 ppA, float ppF) { return new Vector3(ppA.x * ppF, ppA.y * ppF, ppA.z * ppF); }
		public static Vector3 operator *(float ppF, Vector3 ppA) { return ppA * ppF; }
		public static Vector3 operator /(Vector3 ppA, float ppF) { return new Vector3(ppA.x / ppF, ppA.y / ppF, ppA.z / ppF); }

		// As in Unity, vectors closer than 1e-5 count as equal.
		public static bool operator ==(Vector3 ppA, Vector3 ppB) { return (ppA - ppB).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 ppA, Vector3 ppB) { return !(ppA == ppB); }
		public override bool Equals(object ppObj) { return ppObj is Vector3 && this == (Vector3)ppObj; }
		public override int GetHashCode() { return this.x.GetHashCode() ^ this.y.GetHashCode() << 2 ^ this.z.GetHashCode() >> 2; }

		public override string ToString()
		{
			return "(" + this.x.ToString("F1") + ", " + this.y.ToString("F1") + ", " + this.z.ToString("F1") + ")";
		} // func
	} // cls

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float ppX, float ppY, float ppZ, float ppW)
		{
			this.x = ppX;
			this.y = ppY;
			this.z = ppZ;
			this.w = ppW;
		} // func

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float ppAngle, Vector3 ppAxis)
		{
			Vector3 vvAxis = ppAxis.normalized;
			double vvHalf = ppAngle * Math.PI / 360.0;
			float vvSin = (float)Math.Sin(vvHalf);
			return new Quaternion(vvAxis.x * vvSin, vvAxis.y * vvSin, vvAxis.z * vvSin, (float)Math.Cos(vvHalf));
		} // func

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float ppX, float ppY, float ppZ)
		{
			return AngleAxis(ppY, Vector3.up) * AngleAxis(ppX, Vector3.right) * AngleAxis(ppZ, Vector3.forward);
		} // func

		public static Quaternion Euler(Vector3 ppEuler) { return Euler(ppEuler.x, ppEuler.y, ppEuler.z); }

		public Vector3 eulerAngles
		{
			get
			{
				Quaternion vvQ = this.normalized;
				float vvM12 = 2 * (vvQ.y * vvQ.z - vvQ.w * vvQ.x);
				float vvM02 = 2 * (vvQ.x * vvQ.z + vvQ.w * vvQ.y);
				float vvM22 = 1 - 2 * (vvQ.x * vvQ.x + vvQ.y * vvQ.y);
				float vvM10 = 2 * (vvQ.x * vvQ.y + vvQ.w * vvQ.z);
				float vvM11 = 1 - 2 * (vvQ.x * vvQ.x + vvQ.z * vvQ.z);
				float vvX = (float)Math.Asin(Math.Clamp(-vvM12, -1f, 1f));
				float vvY = (float)Math.Atan2(vvM02, vvM22);
				float vvZ = (float)Math.Atan2(vvM10, vvM11);
				return new Vector3(toDegree360(vvX), toDegree360(vvY), toDegree360(vvZ));
			}
		} // func

		private static float toDegree360(float ppRadian)
		{
			float vvDeg = ppRadian * Mathf.Rad2Deg % 360f;
			return vvDeg < 0 ? vvDeg + 360f : vvDeg;
		} // func

		internal Quaternion normalized
		{
			get
			{
				float vvLen = (float)Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z + this.w * this.w);
				return vvLen < 1e-6f ? identity : new Quaternion(this.x / vvLen, this.y / vvLen, this.z / vvLen, this.w / vvLen);
			}
		} // func

		public static Quaternion Inverse(Quaternion ppQ)
		{
			Quaternion vvQ = ppQ.normalized;
			return new Quaternion(-vvQ.x, -vvQ.y, -vvQ.z, vvQ.w);
		} // func

		// A zero direction gives the identity; the up vector is Vector3.up.
		public static Quaternion LookRotation(Vector3 ppForward)
		{
			Vector3 vvZ = ppForward.normalized;
			if (vvZ.sqrMagnitude == 0) return identity;
			Vector3 vvX = Vector3.Cross(Vector3.up, vvZ).normalized;
			if (vvX.sqrMagnitude == 0) vvX = Vector3.right;
			Vector3 vvY = Vector3.Cross(vvZ, vvX);
			return fromAxes(vvX, vvY, vvZ);
		} // func

		// Rotation whose matrix has the columns ppX, ppY, ppZ.
		private static Quaternion fromAxes(Vector3 ppX, Vector3 ppY, Vector3 ppZ)
		{
			float vvTrace = ppX.x + ppY.y + ppZ.z;
			if (vvTrace > 0)
			{
				float vvS = (float)Math.Sqrt(vvTrace + 1) * 2;
				return new Quaternion((ppY.z - ppZ.y) / vvS, (ppZ.x - ppX.z) / vvS, (ppX.y - ppY.x) / vvS, vvS / 4);
			}
			if (ppX.x > ppY.y && ppX.x > ppZ.z)
			{
				float vvS = (float)Math.Sqrt(1 + ppX.x - ppY.y - ppZ.z) * 2;
				return new Quaternion(vvS / 4, (ppY.x + ppX.y) / vvS, (ppZ.x + ppX.z) / vvS, (ppY.z - ppZ.y) / vvS);
			}
			if (ppY.y > ppZ.z)
			{
				float vvS = (float)Math.Sqrt(1 + ppY.y - ppX.x - ppZ.z) * 2;
				return new Quaternion((ppY.x + ppX.y) / vvS, vvS / 4, (ppZ.y + ppY.z) / vvS, (ppZ.x - ppX.z) / vvS);
			}
			float vvS2 = (float)Math.Sqrt(1 + ppZ.z - ppX.x - ppY.y) * 2;
			return new Quaternion((ppZ.x + ppX.z) / vvS2, (ppZ.y + ppY.z) / vvS2, vvS2 / 4, (ppX.y - ppY.x) / vvS2);
		} // func

		public static Quaternion Slerp(Quaternion ppA, Quaternion ppB, float ppT)
		{
			float vvT = Mathf.Clamp01(ppT);
			Quaternion vvA = ppA.normalized;
			Quaternion vvB = ppB.normalized;
			float vvDot = vvA.x * vvB.x + vvA.y * vvB.y + vvA.z * vvB.z + vvA.w * vvB.w;
			if (vvDot < 0)
			{
				vvB = new Quaternion(-vvB.x, -vvB.y, -vvB.z, -vvB.w);
				vvDot = -vvDot;
			}
			float vvWa = 1 - vvT;
			float vvWb = vvT;
			if (vvDot < 0.9995f)
			{
				double vvAngle = Math.Acos(vvDot);
				double vvSin = Math.Sin(vvAngle);
				vvWa = (float)(Math.Sin((1 - vvT) * vvAngle) / vvSin);
				vvWb = (float)(Math.Sin(vvT * vvAngle) / vvSin);
			}
			return new Quaternion(vvA.x * vvWa + vvB.x * vvWb, vvA.y * vvWa + vvB.y * vvWb, vvA.z * vvWa + vvB.z * vvWb, vvA.w * vvWa + vvB.w * vvWb).normalized;
		} // func

		public static Quaternion operator *(Quaternion ppA, Quaternion ppB)
		{
			return new Quaternion(
				ppA.w * ppB.x + ppA.x * ppB.w + ppA.y * ppB.z - ppA.z * ppB.y,
				ppA.w * ppB.y - ppA.x * ppB.z + ppA.y * ppB.w + ppA.z * ppB.x,
				ppA.w * ppB.z + ppA.x * ppB.y - ppA.y * ppB.x + ppA.z * ppB.w,
				ppA.w * ppB.w - ppA.x * ppB.x - ppA.y * ppB.y - ppA.z * ppB.z);
		} // func

		public static Vector3 operator *(Quaternion ppQ, Vector3 ppV)
		{
			Vector3 vvU = new Vector3(ppQ.x, ppQ.y, ppQ.z);
			Vector3 vvT = 2 * Vector3.Cross(vvU, ppV);
			return ppV + ppQ.w * vvT + Vector3.Cross(vvU, vvT);
		} // func
	} // cls

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float ppR, float ppG, float ppB, float ppA)
		{
			this.r = ppR;
			this.g = ppG;
			this.b = ppB;
			this.a = ppA;
		} // func

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	} // cls

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Rad2Deg = 180f / PI;

		public static float Abs(float ppF) { return Math.Abs(ppF); }
		public static int Abs(int ppI) { return Math.Abs(ppI); }
		public static float Floor(float ppF) { return (float)Math.Floor(ppF); }
		public static float Round(float ppF) { return (float)Math.Round(ppF); }
		public static float Sqrt(float ppF) { return (float)Math.Sqrt(ppF); }
		public static float Pow(float ppF, float ppP) { return (float)Math.Pow(ppF, ppP); }
		public static float Sin(float ppF) { return (float)Math.Sin(ppF); }
		public static float Cos(float ppF) { return (float)Math.Cos(ppF); }
		public static float Tan(float ppF) { return (float)Math.Tan(ppF); }
		public static float Clamp01(float ppF) { return Math.Clamp(ppF, 0f, 1f); }
	} // cls

	public static class Random
	{
		private static System.Random rnd = new System.Random();

		// The int form leaves out the maximum, as in Unity.
		public static int Range(int ppMin, int ppMax) { return ppMax <= ppMin ? ppMin : rnd.Next(ppMin, ppMax); }
		/// <summary>
		/// The maximum is never returned here, since NextDouble stays below 1; Unity's float Range
		/// includes the maximum.
		/// </summary>
		public static float Range(float ppMin, float ppMax) { return ppMin + (float)rnd.NextDouble() * (ppMax - ppMin); }
	} // cls
}
