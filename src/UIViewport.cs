/*
 * Each frame, projects two world-space marker transforms through a source camera and fits this
 * object's camera viewport between them, so it renders only that screen region; Start must run
 * first to cache the camera.
 */
using UnityEngine;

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

            // Viewport rects are normalized with origin at bottom-left, so y comes from the
            // bottom-right marker; e.g. tl (100,500), br (300,200) on 800x600 gives x 0.125, y
            // 0.333, width 0.25, height 0.5.
            Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
                (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
            float orthoSize = fullSize * rect.height;

            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != orthoSize) mCam.orthographicSize = orthoSize;
        }
    }
}
