/// <summary>
/// Camera data kept by OverrideLanvozaCamera; nothing reads it yet.
/// </summary>
[System.Serializable]
public class SmoothFollowData
{
}
