/*
 * A singleton moves the active camera toward a target transform in one of three modes, stepped by
 * CameraUpdate, which CarHandler calls every physics step. GLUE blends from a start pose to the
 * target over time, then switches to IDLE, which pins the camera to the target. FLY eases toward
 * the target from wherever the camera is. m_TransformTo and m_TransForm must be set before the
 * first update.
 */
using UnityEngine;
public class CameraHandler : MonoBehaviour
{
    public static CameraHandler instace;
    public float f_FlyCameraSpeed = 5f;
    public Transform m_TransformTo;
    public Transform m_TransForm;
    public GameObject m_CurentCamera;
    public enum_FlyCameraState en_FlyCameraState;
    public float f_Time;
    void Awake()
    {
        // Set in Awake so other scripts' Start methods, such as CarHandler's, can already reach
        // the instance.
        instace = this;
    }
    
    // Start is called before the first frame update
    void Start()
    {
        // Starting in GLUE makes each scene open with a blend from the start pose to the target.
        en_FlyCameraState = enum_FlyCameraState.GLUE;
    }

    public void CameraUpdate()
    {
        switch (en_FlyCameraState)
        {
            case enum_FlyCameraState.IDLE:
                m_CurentCamera.transform.rotation = m_TransformTo.rotation;
                m_CurentCamera.transform.position = m_TransformTo.position;
                break;
            case enum_FlyCameraState.FLY:
                // Each step lerps from the camera's current pose; with fixedDeltaTime 0.02 and
                // speed 5 it closes 0.1 of the remaining gap to the target.
                m_CurentCamera.transform.rotation = Quaternion.Lerp(m_CurentCamera.transform.rotation, m_TransformTo.transform.rotation, Time.fixedDeltaTime * f_FlyCameraSpeed);
                m_CurentCamera.transform.position = Vector3.Lerp(m_CurentCamera.transform.position, m_TransformTo.transform.position, Time.fixedDeltaTime * f_FlyCameraSpeed);
                break;
            case enum_FlyCameraState.GLUE:
                // f_Time grows by half of fixedDeltaTime per call; with a 0.02 step it gains 0.01
                // each time and passes 1 after about 100 calls, roughly two seconds.
                f_Time += Time.fixedDeltaTime * 0.5f;
                if(f_Time > 1f)
                {
                    f_Time = 1f;
                    en_FlyCameraState = enum_FlyCameraState.IDLE;
                }
                // Unlike FLY, this lerps from the fixed start pose, so progress is linear in
                // f_Time.
                m_CurentCamera.transform.rotation = Quaternion.Lerp(m_TransForm.rotation, m_TransformTo.rotation, f_Time);
                m_CurentCamera.transform.position = Vector3.Lerp(m_TransForm.position, m_TransformTo.position, f_Time);
                break;

        }
    }
}
