// Unity エンジンの代用品 (stand-in): Transform。子のワールド座標は親に従う。
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set {
				// Unity と同じくワールドの位置と回転を保つ
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				SetParentLocal(value);
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				if (gameObject.activeInHierarchy) Host.Awaken(gameObject);
			}
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		internal void SetParentLocal(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }

		public Vector3 lossyScale
		{
			// Multiplies scales axis by axis and ignores rotation in this stub, so with a rotated,
			// non-uniformly scaled parent it can differ from Unity, which derives lossyScale from
			// the full world matrix.
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get {
				if (parentTransform == null) return localPosition;
				return parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			}
			set {
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 d = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				Vector3 s = parentTransform.lossyScale;
				localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
	}
}
