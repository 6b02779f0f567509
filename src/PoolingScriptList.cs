using UnityEngine;

/// <summary>
/// Moves the obstacle cars down while the game runs and sends one that leaves the bottom back above
/// the top, into a random lane.
/// </summary>
public class PoolingScriptList : MonoBehaviour
{
    public float speed = 2;

    public Transform[] vehicles;

    public float bottomY = -200;

    public float topY = 1150;

    // The lane x values IdleLaneDetector uses.
    private float[] laneX = { -38, -12.5f, 12.5f, 38 };

    void Update()
    {
        if (GameManager.isGamePause)
            return;

        foreach (Transform vehicle in vehicles)
        {
            vehicle.position += Vector3.down * speed;
            if (vehicle.position.y < bottomY)
                vehicle.position = new Vector3(laneX[Random.Range(0, laneX.Length)], topY, 0);
        }
    }
}
