// Engine stand-in: position, rotation and scale, following the parent chain.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void SetLocal(Transform source)
		{
			this.localPosition = source.localPosition;
			this.localRotation = source.localRotation;
			this.localScale = source.localScale;
		}

		public Transform parent
		{
			get { return this.parentTransform; }
			set { this.SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 position = this.position;
			Quaternion rotation = this.rotation;
			Vector3 scale = this.lossyScale;
			if (this.parentTransform != null)
			{
				this.parentTransform.children.Remove(this);
			}
			this.parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
			if (worldPositionStays)
			{
				this.position = position;
				this.rotation = rotation;
				Vector3 p = newParent != null ? newParent.lossyScale : Vector3.one;
				this.localScale = new Vector3(scale.x / p.x, scale.y / p.y, scale.z / p.z);
			}
		}

		public Vector3 position
		{
			get { return this.parentTransform != null ? this.parentTransform.TransformPoint(this.localPosition) : this.localPosition; }
			set { this.localPosition = this.parentTransform != null ? this.parentTransform.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return this.parentTransform != null ? this.parentTransform.rotation * this.localRotation : this.localRotation; }
			set { this.localRotation = this.parentTransform != null ? Quaternion.Inverse(this.parentTransform.rotation) * value : value; }
		}

		public Vector3 lossyScale
		{
			get { return this.parentTransform != null ? Vector3.Scale(this.parentTransform.lossyScale, this.localScale) : this.localScale; }
		}

		public Vector3 up
		{
			get { return this.rotation * Vector3.up; }
		}

		public Vector3 right
		{
			get { return this.rotation * Vector3.right; }
		}

		public Vector3 forward
		{
			get { return this.rotation * Vector3.forward; }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = this.localPosition + this.localRotation * Vector3.Scale(this.localScale, point);
			return this.parentTransform != null ? this.parentTransform.TransformPoint(p) : p;
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = Quaternion.Inverse(this.localRotation) * ((this.parentTransform != null ? this.parentTransform.InverseTransformPoint(point) : point) - this.localPosition);
			return new Vector3(p.x / this.localScale.x, p.y / this.localScale.y, p.z / this.localScale.z);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return this.rotation * direction;
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return Quaternion.Inverse(this.rotation) * direction;
		}

		public void Rotate(Vector3 eulerAngles)
		{
			this.localRotation = this.localRotation * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			this.localRotation = this.localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public int childCount
		{
			get { return this.children.Count; }
		}

		public Transform GetChild(int index)
		{
			return this.children[index];
		}

		public Transform Find(string name)
		{
			// Only direct children are matched by exact name, unlike Unity, where a name
			// containing slashes is followed as a path down through the hierarchy.
			return this.children.Find(c => c.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return this.children.ToArray().GetEnumerator();
		}
	}
}
