using UnityEngine;

/// <summary>
/// Scrolls the road down while the game runs; a piece that leaves the bottom goes back to the top.
/// The lane markers scroll with it.
/// </summary>
public class RoadMovePoolling : MonoBehaviour
{
    public float speed = 2;

    public Transform[] roadPieces;

    public Transform[] laneMarkers;

    public float pieceHeight = 300;

    void Update()
    {
        if (GameManager.isGamePause)
            return;

        foreach (Transform road in roadPieces)
        {
            road.localPosition += Vector3.down * speed;
            // Example with two pieces of 300: one at -300 moves up to 300.
            if (road.localPosition.y <= -pieceHeight)
                road.localPosition -= Vector3.down * pieceHeight * roadPieces.Length;
        }

        foreach (Transform marker in laneMarkers)
            marker.localPosition += Vector3.down * speed;
    }
}
