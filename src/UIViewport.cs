using UnityEngine;

/// <summary>
/// Attaching this script to a camera will cause it to act like a UIPanel, confining its children into its rectangle, and it will also render to that rectangle grouping everything together.
/// Very useful for mini-maps, rear-view mirrors, and other situations where you want UI inside of a specific rectangle and only of that rectangle.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;		// Camera whose rectangle values will be mirrored to this one
	public Transform topLeft;		// Object marking the top-left corner of the viewport
	public Transform bottomRight;	// Object marking the bottom-right corner of the viewport
	public float fullSize = 1f;		// Orthographic size at which the source camera has a 1:1 pixel ratio with the screen
	
	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
				// Screen y grows upward, so x comes from topLeft and y from bottomRight. On a
				// 1000x1000 screen, tl (100,500) and br (300,200) give rect (0.1, 0.2, 0.2, 0.3).
				Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y -br.y) / Screen.height);
				// Scaling by rect height keeps the 1:1 pixel ratio inside the sub-view: fullSize 1
				// with height 0.3 gives 0.3.
				float size = fullSize * rect.height;
				
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else mCam.enabled = false;
		}

	}
}
