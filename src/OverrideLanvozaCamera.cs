/*
 * Holds a camera name and SmoothFollowData in the Inspector; its context-menu action looks up the
 * scene's SmoothFollow component.
 */
using UnityEngine;

public class OverrideLanvozaCamera : MonoBehaviour {
    public string cameraName;
    public SmoothFollowData cameraData;
    public void OverrideTargetData(SmoothFollow nowCamera)
    { 
    }

    [ContextMenu("获取当前的摄像机信息")]
    public void ReadNowCameraData()
    {
        SmoothFollow myCamera = FindObjectOfType<SmoothFollow>();
        
    }
}
