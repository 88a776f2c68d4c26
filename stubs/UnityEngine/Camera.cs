// Stand-in for the Unity engine's Camera: holds its view values and maps between world, viewport and
// screen points for real (perspective or orthographic, from its transform, on the fixed Screen size).
// Nothing is drawn.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		float m_FieldOfView = 60f, m_NearClip = 0.3f, m_FarClip = 1000f;
		bool m_Orthographic;
		float m_OrthographicSize = 5f;
		float m_Depth;
		int m_CullingMask = -1;
		CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;
		Color m_BackgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
		float m_aspect = -1f;

		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
		public float nearClipPlane { get { return m_NearClip; } set { m_NearClip = value; } }
		public float farClipPlane { get { return m_FarClip; } set { m_FarClip = value; } }
		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public float depth { get { return m_Depth; } set { m_Depth = value; } }
		public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
		public CameraClearFlags clearFlags { get { return m_ClearFlags; } set { m_ClearFlags = value; } }
		public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
		public Rect pixelRect
		{
			get { return new Rect(m_Rect.x * Screen.width, m_Rect.y * Screen.height, m_Rect.width * Screen.width, m_Rect.height * Screen.height); }
		}
		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }
		// width / height of the view unless set
		public float aspect
		{
			get { return m_aspect > 0f ? m_aspect : (pixelRect.height > 0f ? pixelRect.width / pixelRect.height : 1f); }
			set { m_aspect = value; }
		}

		// the first enabled camera tagged MainCamera, else the first enabled one
		public static Camera main
		{
			get
			{
				Camera[] all = allCameras;
				foreach (Camera c in all) if (c.CompareTag("MainCamera")) return c;
				return all.Length > 0 ? all[0] : null;
			}
		}
		// enabled cameras on active objects, by depth
		public static Camera[] allCameras
		{
			get
			{
				System.Collections.Generic.List<Camera> list = new System.Collections.Generic.List<Camera>(FindObjectsOfType<Camera>());
				list.RemoveAll(c => !c.enabled);
				Camera[] arr = list.ToArray();
				System.Array.Sort(arr, (a, b) => a.m_Depth.CompareTo(b.m_Depth));
				return arr;
			}
		}

		// ---- view space: x right, y up, z forward from the camera, without its scale ----
		Vector3 _toView(Vector3 world) { return Quaternion.Inverse(transform.rotation) * (world - transform.position); }
		Vector3 _fromView(Vector3 view) { return transform.rotation * view + transform.position; }
		float _tanHalf { get { return Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad); } }

		// viewport (0..1 over the camera's rect) plus the distance along the view direction
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 v = _toView(position);
			float nx, ny;
			if (m_Orthographic) { nx = v.x / (m_OrthographicSize * aspect); ny = v.y / m_OrthographicSize; }
			else
			{
				float z = Mathf.Abs(v.z) < 1e-6f ? 1e-6f : v.z;
				nx = v.x / (z * _tanHalf * aspect); ny = v.y / (z * _tanHalf);
			}
			return new Vector3((nx + 1f) * 0.5f, (ny + 1f) * 0.5f, v.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float nx = position.x * 2f - 1f, ny = position.y * 2f - 1f, z = position.z;
			Vector3 v = m_Orthographic
				? new Vector3(nx * m_OrthographicSize * aspect, ny * m_OrthographicSize, z)
				: new Vector3(nx * _tanHalf * aspect * z, ny * _tanHalf * z, z);
			return _fromView(v);
		}
		public Ray ViewportPointToRay(Vector3 position)
		{
			float nx = position.x * 2f - 1f, ny = position.y * 2f - 1f;
			if (m_Orthographic)
			{
				Vector3 o = _fromView(new Vector3(nx * m_OrthographicSize * aspect, ny * m_OrthographicSize, m_NearClip));
				return new Ray(o, transform.rotation * Vector3.forward);
			}
			Vector3 dir = new Vector3(nx * _tanHalf * aspect, ny * _tanHalf, 1f);
			return new Ray(_fromView(dir * m_NearClip), transform.rotation * dir);
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
		}
		// screen pixels from the bottom left, z the distance along the view direction
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
	}
}
