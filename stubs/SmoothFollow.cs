// Stand-in for the standard assets' camera follow script: while open, the camera stands Height above its
// target and Distance behind it along its own level view direction; the rotation is left to others.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		public Transform Target;
		public float Distance = 10f;
		public float Height = 5f;
		public bool IsOpen;
		public bool IsOverLook;

		void LateUpdate()
		{
			if (!IsOpen || Target == null) return;
			Vector3 view = transform.forward;
			view.y = 0;
			transform.position = Target.position - view.normalized * Distance + Vector3.up * Height;
		}
	}
}
