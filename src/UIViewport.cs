/*
 * Keeps this camera's viewport on the screen rectangle between two world-space corners as seen
 * through sourceCamera. Each LateUpdate projects the corners to pixels, converts them to a
 * normalized rect and scales the orthographic size by the rect's height; the camera is switched
 * off while topLeft is inactive.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour {

    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    /// <summary>
    /// Orthographic size for a full-height rect; 1 with a half-height rect gives 0.5.
    /// </summary>
    public float fullSize = 1f;

    private Camera mCam;

    void Start () {
        mCam = GetComponent<Camera>();

        if (sourceCamera == null)
        {
            sourceCamera = Camera.main;
        }
    }

    void LateUpdate () {
        // Without both corners the camera keeps its current state.
        if (topLeft == null || bottomRight == null)
        {
            return;
        }

        if (!topLeft.gameObject.activeInHierarchy)
        {
            mCam.enabled = false;
            return;
        }

        Vector3 topLeftScreen = sourceCamera.WorldToScreenPoint(topLeft.position);
        Vector3 bottomRightScreen = sourceCamera.WorldToScreenPoint(bottomRight.position);

        float screenWidth = Screen.width;
        float screenHeight = Screen.height;

        // Screen y grows upward: corners at y 600 and 200 on an 800-pixel screen give y 0.25 and
        // height 0.5.
        Rect viewRect = new Rect(
            topLeftScreen.x / screenWidth,
            bottomRightScreen.y / screenHeight,
            (bottomRightScreen.x - topLeftScreen.x) / screenWidth,
            (topLeftScreen.y - bottomRightScreen.y) / screenHeight);

        float orthoSize = fullSize * viewRect.height;

        if (viewRect != mCam.rect)
        {
            mCam.rect = viewRect;
        }

        if (mCam.orthographicSize != orthoSize)
        {
            mCam.orthographicSize = orthoSize;
        }

        mCam.enabled = true;
    }
}
