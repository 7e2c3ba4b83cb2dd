// Stand-in for the Unity engine: Transform, with parent and children, and the vector types.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Stores each transform's local position, rotation and scale and derives world values by
	/// walking up the parent chain, with the vector, quaternion, colour, rectangle and random
	/// helpers alongside.
	/// </summary>
	public sealed class Transform : Component
	{
		Transform up_;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get => up_;
			// Setting the parent here only moves this transform between children lists and keeps
			// its local values, so its world position changes; in Unity, assigning parent keeps
			// the world position and recomputes the local values.
			set
			{
				up_?.children.Remove(this);
				up_ = value;
				value?.children.Add(this);
			}
		}

		public Transform root => up_ == null ? this : up_.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Private in this stub, unlike Unity, where lossyScale is a public read-only property.
		/// </summary>
		Vector3 lossyScale => up_ == null ? localScale : Vector3.Scale(up_.lossyScale, localScale);

		public Quaternion rotation
		{
			get => up_ == null ? localRotation : up_.rotation * localRotation;
			set => localRotation = up_ == null ? value : Quaternion.Inverse(up_.rotation) * value;
		}

		public Vector3 position
		{
			get => up_ == null ? localPosition : up_.position + up_.rotation * Vector3.Scale(up_.lossyScale, localPosition);
			set
			{
				if (up_ == null)
					localPosition = value;
				else
				{
					Vector3 s = up_.lossyScale, v = Quaternion.Inverse(up_.rotation) * (value - up_.position);
					localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
				}
			}
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);

		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

		/// <summary>Points forward at the target, with the world's up kept up.</summary>
		public void LookAt(Transform target)
		{
			Vector3 d = (target.position - position).normalized;
			if (d.magnitude > 0)
				rotation = Quaternion.Euler(new Vector3(-(float)Math.Asin(d.y) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0));
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public const float Deg2Rad = 0.01745329f;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 ClampMagnitude(Vector3 vector, float maxLength) => vector.magnitude > maxLength ? vector.normalized * maxLength : vector;
		/// <summary>
		/// Prints up to three decimals with trailing zeros dropped; Unity prints a fixed number of
		/// decimals.
		/// </summary>
		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		/// <summary>Keeps the four components as given, normalised or not.</summary>
		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double half = angle * Mathf.Deg2Rad / 2;
			Vector3 a = axis.normalized * (float)Math.Sin(half);
			return new Quaternion(a.x, a.y, a.z, (float)Math.Cos(half));
		}

		/// <summary>Turns z degrees about z, then x about x, then y about y, as Unity does.</summary>
		public static Quaternion Euler(Vector3 euler) => AngleAxis(euler.y, Vector3.up) * AngleAxis(euler.x, Vector3.right) * AngleAxis(euler.z, Vector3.forward);

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;

		/// <summary>The maximum is included.</summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (v.magnitude > 1);
				return v;
			}
		}
	}
}
