/*
 * Places a follow camera behind a pivot and, depending on a mode flag chosen in Start, either
 * pulls the camera in front of obstacles or makes obstacles between the pivot and the camera
 * transparent. In collision mode, Update keeps the camera on the line back from the pivot along
 * the camera's forward axis. Five line casts (the centre plus the four near-plane corners) find
 * the nearest blocker, and the camera snaps closer at once but eases back outward. In through
 * mode, LateUpdate casts a ray from the pivot to the camera and tells the mesh renderers of each
 * hit object to become transparent. The near-plane half extents are static and set in Start, so
 * GetClipPlaneAt depends on Start having run.
 */
using TalriTia.Utility;
using UnityEngine;

public class MbFollowCameraCtrl : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; with several instances, the last one to wake is the one exposed.
	/// </summary>
	public static MbFollowCameraCtrl MInstance { get; private set; }

	public Transform m_targetPivot;		//å¯¹å‡†çš„ç›®æ ‡

	public bool IsCollision;

	/// <summary>
	/// -1 is the no-hit sentinel returned by _checkCameraClipPlane.
	/// </summary>
	private float m_closestDistance    = -1f;    //ç§»åŠ¨æ—¶ï¼Œæ•æ‰åˆ°è§’è‰²ä¸Žæ‘„åƒæœºä¹‹é—´è·ç¦»æœ€è¿‘çš„ç¢°æ’žç‰©
	/// <summary>
	/// Stays -1 when no pivot is assigned at Start, which turns _positionUpdate off.
	/// </summary>
	private float m_initDistance       = -1f;    //æœ€åˆæ‘„åƒæœºåˆ°è§’è‰²çš„æœ€è¿œè·ç¦»
	/// <summary>
	/// Starts at -1, so the first smoothed step in _positionUpdate begins from -1 and may then be
	/// raised to the 0.8 floor.
	/// </summary>
	private float m_lastDistance       = -1f;    //æ‘„åƒæœºå½“å‰ç¦»è§’è‰²çš„è·ç¦»
	private float m_camDistanceSpeed   = 0.1f;    //ç§»åŠ¨æ‘„åƒæœºæ—¶ï¼Œè·ç¦»å˜åŒ–çš„é€Ÿåº¦

	private Vector3 m_desiredPosition;	//æœŸè®¸ç§»åŠ¨åˆ°çš„ç‚¹
	/// <summary>
	/// Static, so every instance shares one set of near-plane extents, and the last Start to run
	/// sets them.
	/// </summary>
	private static float halfFieldOfView = 0;	//ç”»é¢ä¸Šä¸‹å¤¹è§’çš„ä¸€åŠ
	private static float planeAspect;			//çºµæ¨ªæ¯”(width / height)
	private static float halfPlaneHeight;		//åœ¨ä¸€ä¸ªnearClipPlaneè·ç¦»çš„å¹³é¢ä¸Šçš„åŠé«˜åº¦
	private static float halfPlaneWidth;		//åœ¨ä¸€ä¸ªnearClipPlaneè·ç¦»çš„å¹³é¢ä¸Šçš„åŠå®½åº¦

	/// <summary>
	/// Colliders hit by the latest fade ray cast; cleared and rebuilt on each call.
	/// </summary>
	private System.Collections.Generic.List<Collider> m_listTransparentCder = new System.Collections.Generic.List<Collider>();

	private void Awake()
	{
		MInstance = this;
	}

	private void Start()
	{
		// Example: a 60° field of view gives 30° ≈ 0.524 rad; with a 0.3 near plane the half
		// height is 0.3 × tan 30° ≈ 0.173 and, at aspect 16/9, the half width is ≈ 0.308.
		halfFieldOfView = camera.fieldOfView / 2.0f * Mathf.Deg2Rad; 
		planeAspect = camera.aspect ;
		halfPlaneHeight = camera.nearClipPlane * Mathf.Tan(halfFieldOfView);
		halfPlaneWidth = halfPlaneHeight * planeAspect;

		if (m_targetPivot != null)
		{
			m_initDistance = Vector3.Distance(transform.position, m_targetPivot.position);
		}

		// The two mode flags are set as a pair, so only one of Update's and LateUpdate's
		// behaviours is enabled from here.
		if (IsCollision)
		{
			CHandleFlag.Instance.AddFlag(CHandleFlag.EFlag.ES_CameraCollision);
			CHandleFlag.Instance.DelFlag(CHandleFlag.EFlag.ES_CameraThrough);
		}
		else
		{
			CHandleFlag.Instance.AddFlag(CHandleFlag.EFlag.ES_CameraThrough);
			CHandleFlag.Instance.DelFlag(CHandleFlag.EFlag.ES_CameraCollision);
		}
	}

	private void Update()
	{
		if (CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CameraCollision))
		{
			_positionUpdate();
		}
	}

	private void LateUpdate()
	{
		if (m_targetPivot != null && CHandleFlag.Instance.Containd(CHandleFlag.EFlag.ES_CameraThrough))
		{
			_sceneObjectFade(m_targetPivot.position, transform.position);
		}
	}

	private void _positionUpdate()
	{
		// With no pivot at Start there is no baseline distance, so the camera is left where it is.
		if (Mathf.Approximately(m_initDistance, -1f))
		{
			return;
		}
		bool anyCollision = false;
		float distance = m_initDistance;
		// Starts from the full baseline distance straight back along the camera's forward axis and
		// probes for blockers there.
		m_desiredPosition = m_targetPivot.position - transform.forward * distance;
		m_closestDistance = _checkCameraClipPlane(m_targetPivot.position, m_desiredPosition);

		if (!Mathf.Approximately(m_closestDistance, -1f))
		{
			distance = m_closestDistance;
			m_desiredPosition = m_targetPivot.position - transform.forward * distance;
			anyCollision = true;
		}

		// Subtracts the main camera's near clip distance from the chosen distance.
		distance -= Camera.main.nearClipPlane;

		// Moving outward, or with nothing in the way, the distance is eased; moving inward because
		// of a blocker, it snaps. Example: baseline 10, hit at 4 and near clip 0.3 give 3.7; if
		// the last distance was 10, the camera jumps to 3.7 at once, and once the hit is gone it
		// eases back toward 9.7.
		if (m_lastDistance < distance || !anyCollision)
		{
			// Velocity is reset to 0 on each call, so every call moves only part of the way toward
			// the target, using m_camDistanceSpeed as the smooth time.
			float velocity = 0;
			distance = Mathf.SmoothDamp(m_lastDistance, distance, ref velocity,m_camDistanceSpeed);
		}
		// The floor keeps the camera at least 0.8 units behind the pivot.
		if (distance < 0.8f)
		{
			distance = 0.8f;
		}
		m_lastDistance       = distance;

		// Recomputed from the final, floored distance; rotation is not changed here.
		m_desiredPosition = m_targetPivot.position - transform.forward * distance;
		transform.position   = m_desiredPosition;
	}

	private void _sceneObjectFade(Vector3 from,Vector3 to)
	{
		//å°„çº¿å¼€å§‹ä½ç½®
		var ray = new Ray(from, to-from);
		// The ray stops short of the camera by the camera's near clip distance.
		float distance = Vector3.Distance(from, to);//å°„çº¿é•¿åº¦
		distance -= camera.nearClipPlane;
		System.Collections.Generic.List<Collider> cdlist = new System.Collections.Generic.List<Collider>();
		cdlist.AddRange(m_listTransparentCder);
		m_listTransparentCder.Clear();

		var allHit= Physics.RaycastAll(ray,distance);
		if(allHit!=null&&allHit.Length>0)
		{
			foreach(RaycastHit hit in allHit)
			{
				// Player and terrain hits are left opaque.
				if(hit.collider.tag == CTagDefine.TAG_Player ||
				   hit.collider.tag == CTagDefine.TAG_Terrain ||
				   hit.collider.tag == CTagDefine.TAG_TerrainRef)
					continue;
				
				// Every MeshRenderer under the hit object gets a MbAutoTransparent, added the
				// first time it is needed, and BeTransparent is called again on each frame the
				// object stays in the way.
				var collids= hit.collider.gameObject.GetComponentsInChildren<MeshRenderer>();
				foreach(MeshRenderer collid in collids)
				{
					MbAutoTransparent fade=collid.gameObject.GetComponent<MbAutoTransparent>();
					if(fade==null)
					{
						fade=collid.gameObject.AddComponent<MbAutoTransparent>();
					}
					fade.BeTransparent();
				}
				m_listTransparentCder.Add(hit.collider);
			}
		}
	}

	private float _checkCameraClipPlane(Vector3 from, Vector3 to)
	{
		RaycastHit hit;
		float closestDistance = -1f;
		// The corner probes end at the clip-plane corners around the desired camera position,
		// pushed forward by the near distance.
		ClipPlaneVertexes clipPlaneAt = GetClipPlaneAt(to, camera);
		// Editor-only visualisation: the clip rectangle, the centre probe in red and the four
		// corner probes in cyan.
		Debug.DrawLine(clipPlaneAt.UpperLeft, clipPlaneAt.UpperRight);
		Debug.DrawLine(clipPlaneAt.UpperRight, clipPlaneAt.LowerRight);
		Debug.DrawLine(clipPlaneAt.LowerRight, clipPlaneAt.LowerLeft);
		Debug.DrawLine(clipPlaneAt.LowerLeft, clipPlaneAt.UpperLeft);
		Debug.DrawLine(from, to, Color.red);
		Debug.DrawLine(from - transform.right * halfPlaneWidth + transform.up * halfPlaneHeight, clipPlaneAt.UpperLeft, Color.cyan);
		Debug.DrawLine(from + transform.right * halfPlaneWidth + transform.up * halfPlaneHeight, clipPlaneAt.UpperRight, Color.cyan);
		Debug.DrawLine(from - transform.right * halfPlaneWidth - transform.up * halfPlaneHeight, clipPlaneAt.LowerLeft, Color.cyan);
		Debug.DrawLine(from + transform.right * halfPlaneWidth - transform.up * halfPlaneHeight, clipPlaneAt.LowerRight, Color.cyan);

		// Centre probe; this probe and every corner probe ignore hits on Player-tagged colliders.
		if (Physics.Linecast(from, to, out hit) && (hit.collider.tag != CTagDefine.TAG_Player))
		{
			closestDistance = hit.distance - camera.nearClipPlane;
		}

		// Each corner probe starts at the matching corner offset from the pivot. A hit counts if
		// it is nearer than the current best or if no best is stored yet. Its point is then
		// shifted back by the corner offset onto the centre line, and the distance from the pivot
		// to that point becomes the new best.
		if (Physics.Linecast(from - transform.right * halfPlaneWidth + transform.up * halfPlaneHeight, clipPlaneAt.UpperLeft, out hit) && (hit.collider.tag != CTagDefine.TAG_Player))
		{
			if (hit.distance < closestDistance
				|| Mathf.Approximately(closestDistance, -1f))
			{
				closestDistance = Vector3.Distance(hit.point + transform.right * halfPlaneWidth - transform.up * halfPlaneHeight, from);
			}
		}
		if (Physics.Linecast(from + transform.right * halfPlaneWidth + transform.up * halfPlaneHeight, clipPlaneAt.UpperRight, out hit) && (hit.collider.tag != CTagDefine.TAG_Player))
		{
			if (hit.distance < closestDistance
				|| Mathf.Approximately(closestDistance, -1f))
			{
				closestDistance = Vector3.Distance(hit.point - transform.right * halfPlaneWidth - transform.up * halfPlaneHeight, from);
			}
		}
		if (Physics.Linecast(from - transform.right * halfPlaneWidth - transform.up * halfPlaneHeight, clipPlaneAt.LowerLeft, out hit) && (hit.collider.tag != CTagDefine.TAG_Player))
		{
			if (hit.distance < closestDistance
				|| Mathf.Approximately(closestDistance, -1f))
			{
				closestDistance = Vector3.Distance(hit.point + transform.right * halfPlaneWidth + transform.up * halfPlaneHeight, from);
			}
		}
		if (Physics.Linecast(from + transform.right * halfPlaneWidth - transform.up * halfPlaneHeight, clipPlaneAt.LowerRight, out hit) && (hit.collider.tag != CTagDefine.TAG_Player))
		{
			if (hit.distance < closestDistance
				|| Mathf.Approximately(closestDistance, -1f))
			{
				closestDistance = Vector3.Distance(hit.point - transform.right * halfPlaneWidth + transform.up * halfPlaneHeight, from);
			}
		}

		// Returns -1 when no probe hit a non-player collider.
		return closestDistance;
	}

	public struct ClipPlaneVertexes
	{
		public Vector3 UpperLeft;
		public Vector3 UpperRight;
		public Vector3 LowerLeft;
		public Vector3 LowerRight;
	}

	/// <summary>
	/// Reads the static half extents, so the corners are meaningful only after Start has set them;
	/// the near distance and the axes come from the camera passed in.
	/// </summary>
	public static ClipPlaneVertexes GetClipPlaneAt(Vector3 pos, Camera mainCam)
	{

		ClipPlaneVertexes clipPlaneVertexes = new ClipPlaneVertexes();
		Transform transform = mainCam.transform;
		float d = mainCam.nearClipPlane;
		clipPlaneVertexes.UpperLeft = pos - transform.right * halfPlaneWidth;
		clipPlaneVertexes.UpperLeft += transform.up * halfPlaneHeight;
		clipPlaneVertexes.UpperLeft += transform.forward * d;
		clipPlaneVertexes.UpperRight = pos + transform.right * halfPlaneWidth;
		clipPlaneVertexes.UpperRight += transform.up * halfPlaneHeight;
		clipPlaneVertexes.UpperRight += transform.forward * d;
		clipPlaneVertexes.LowerLeft = pos - transform.right * halfPlaneWidth;
		clipPlaneVertexes.LowerLeft -= transform.up * halfPlaneHeight;
		clipPlaneVertexes.LowerLeft += transform.forward * d;
		clipPlaneVertexes.LowerRight = pos + transform.right * halfPlaneWidth;
		clipPlaneVertexes.LowerRight -= transform.up * halfPlaneHeight;
		clipPlaneVertexes.LowerRight += transform.forward * d;

		return clipPlaneVertexes;
	}
}
