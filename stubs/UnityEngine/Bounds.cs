// Engine stand-in: axis-aligned bounding box.
namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) => (this.center, this.extents) = (center, size * 0.5f);
		public Vector3 size
		{
			get => extents * 2f;
			set => extents = value * 0.5f;
		}
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
		public void SetMinMax(Vector3 min, Vector3 max) => (extents, center) = ((max - min) * 0.5f, (min + max) * 0.5f);
		public void Encapsulate(Vector3 p) => SetMinMax(Vector3.Min(min, p), Vector3.Max(max, p));
		public void Encapsulate(Bounds b)
		{
			Encapsulate(b.min);
			Encapsulate(b.max);
		}
	}
}
