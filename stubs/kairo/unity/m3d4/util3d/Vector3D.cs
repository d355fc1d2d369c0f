// Stand-in for the kairo framework's Vector3D (kairo.unity.m3d4.util3d).
namespace kairo.unity.m3d4.util3d {
	public class Vector3D {

		public float x_;
		public float y_;
		public float z_;

		public Vector3D() {
		}

		public Vector3D(float x, float y, float z) {
			Set(x, y, z);
		}

		public void Set(float x, float y, float z) {
			x_ = x;
			y_ = y;
			z_ = z;
		}

		public void Set(Vector3D v) {
			Set(v.x_, v.y_, v.z_);
		}

		public void Add(Vector3D v) {
			x_ += v.x_;
			y_ += v.y_;
			z_ += v.z_;
		}
	}
}
