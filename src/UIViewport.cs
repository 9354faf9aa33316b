using UnityEngine;

/// <summary>
/// Add this to a camera to make it a 2D UI Viewport camera guided by the specified 3D scene camera.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points have their origin at the bottom-left, so br.y is the lower edge.
			// Example: on 800x600, tl (100,500) and br (300,200) give rect (0.125, 0.333, 0.25,
			// 0.5).
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// fullSize is the orthographic size when the viewport spans the full screen height.
			float h = fullSize * rect.height;

			// Assign only on change to avoid rewriting the camera every frame.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != h) mCam.orthographicSize = h;
		}
	}
}
