using UnityEngine;
using FENLETRA.SingletonFrameWork;

public class CameraController : SingletonBase<CameraController>
{
    /// <summary>
    /// 摄像机缩放速度
    /// </summary>
    public float zoomSpeed = 2;
    /// <summary>
    /// 摄像机最小大小
    /// </summary>
    public float minCameraSize = 1.5f;
    /// <summary>
    /// 摄像机最大大小
    /// </summary>
    public float maxCameraSize = 3.5f;
    /// <summary>
    /// 摄像机目标位置
    /// </summary>
    private Vector3 targetPos = Vector3.zero;
    /// <summary>
    /// 摄像机当前位置
    /// </summary>
    private Vector3 thisPos = Vector3.zero;
    /// <summary>
    /// 摄像机目标视野
    /// </summary>
    private float targetView;
    /// <summary>
    /// 当前摄像机
    /// </summary>
    private Camera thisCamera;
    // Use this for initialization
    void Start()
    {
        thisCamera = GetComponent<Camera>();
    }

    /// <summary>
    /// Runs after the player has moved this frame, so the camera never lags a frame behind.
    /// </summary>
    private void LateUpdate()
    {
        //跟随玩家
        FollowPlayer();
        //视野缩放
        ViewZoom();
    }

    /// <summary>
    /// 跟随玩家
    /// </summary>
    private void FollowPlayer()
    {
        targetPos = PlayerController.Instance.transform.position;
        // Keeps the camera's own depth so the scene stays in front of it.
        targetPos.z = transform.position.z;
        transform.position = targetPos;
    }

    /// <summary>
    /// 视野缩放
    /// </summary>
    private void ViewZoom()
    {
        // The view grows with the ship's speed. At speed 4 the target size is 2, and at 10 it is
        // 5.
        targetView = PlayerController.Instance.r2d.velocity.magnitude *0.5f;
        // Eases toward the target. At 60 fps with zoomSpeed 2 it moves about 3% of the gap per
        // frame.
        thisCamera.orthographicSize = Mathf.Lerp(thisCamera.orthographicSize,targetView,Time.smoothDeltaTime* zoomSpeed);
        // Clamping after the lerp keeps the size within 1.5–3.5 by default, so a target of 5 stops
        // at 3.5.
        thisCamera.orthographicSize = Mathf.Clamp(thisCamera.orthographicSize,minCameraSize,maxCameraSize);
    }
}
