using UnityEngine;

/// <summary>
/// A road tile, 130 units on the grid. Grid x is world x and grid y is world z.
/// </summary>
public class Map : MonoBehaviour
{
    // The tile's two road openings as local grid directions.
    public Vector2[] openings = { new Vector2(0, 1), new Vector2(0, -1) };
    // Grid step out of the tile, set by ChooseRotateRandom.
    public Vector2 outMapVec;

    /// <summary>
    /// Picks which opening meets the road arriving along inVec, turns the tile so it faces back
    /// along the road, and points outMapVec out of the other opening.
    /// </summary>
    public void ChooseRotateRandom(Vector2 inVec)
    {
        int entry = Random.Range(0, 2);
        Vector2 inOpen = openings[entry];
        Vector2 outOpen = openings[1 - entry];
        // Each 90° of yaw turns local (x, z) to (z, -x), so yaw 90 takes +z to +x.
        for (int yaw = 0; yaw < 360; yaw += 90)
        {
            if (inOpen == -inVec)
            {
                transform.localEulerAngles = new Vector3(0, yaw, 0);
                outMapVec = outOpen;
                return;
            }
            inOpen = new Vector2(inOpen.y, -inOpen.x);
            outOpen = new Vector2(outOpen.y, -outOpen.x);
        }
    }
}
