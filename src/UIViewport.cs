using UnityEngine;

/// <summary>
/// This script makes it easy to create viewports with a set aspect ratio.
/// You can attach a script like this to a 3D or 2D camera, then position it anywhere on the screen
/// with two objects: one marking the top-left corner of the viewport, and the other marking the bottom-right one.
/// This script will then proceed to keep the viewport rectangle at the right place, taking DPI settings into consideration.
/// Since the camera's rectangle is always reset, this makes it very easy to research screen-space based UI by not forcing
/// one to take DPI into consideration, as well as different aspect ratios. The root UI will always print the same way
/// regardless of the resolution, and regardless of whether it's the 2D or 3D camera that's drawing it (don't forget to adjust
/// the "Depth" setting, though, to make sure that the order in which the cameras draw is correct).
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    Camera mCam;

    void Start()
    {
        mCam = camera;
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Screen y grows upward, so the bottom-right marker gives the rect's bottom edge. For
            // example, with a 1000x800 screen, v0 (100,700) and v1 (600,300) give the rect (0.1,
            // 0.375, 0.5, 0.5).
            Rect rect = new Rect(v0.x / Screen.width, v1.y / Screen.height,
                (v1.x - v0.x) / Screen.width, (v0.y - v1.y) / Screen.height);

            // The orthographic size scales with the viewport height, so fullSize is the size when
            // the viewport covers the whole screen.
            float size = fullSize * rect.height;

            // Assign only when the value differs, so the camera is not rewritten every frame.
            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != size) mCam.orthographicSize = size;
        }
    }
}
