/*
 * Spawns extra traffic into free lanes when asked. GameManager sets isRayCast together with
 * isSideVehicle or isBackwardVehicle, and the next FixedUpdate casts 2D rays downward from the
 * lane points to find a lane with no collider below. A side vehicle goes to lane 1, or to lane 4
 * if lane 1 is blocked, and a backward vehicle goes to the first free lane from 1 to 4. All three
 * flags are cleared after every physics step, so each request is either served once or dropped.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class IdleLaneDetector : MonoBehaviour
{
    public Transform lane1Pos;
    public Transform lane2Pos;
    public Transform lane3Pos;
    public Transform lane4Pos;
    public Transform[] allSideVehicle;
    public Transform[] allBackwardVehicle;
    public bool isRayCast;
    public bool isSideVehicle;
    public bool isBackwardVehicle;
    /// <summary>
    /// Ray length below each lane point. A hit anywhere within it counts the lane as taken.
    /// </summary>
    public float distanceForRay = 300;
    public float durationfordebug = 1;

    private void FixedUpdate()
    {
        if (isRayCast)
        {
            if (isSideVehicle)
            {
                RaycastHit2D ray1 = Physics2D.Raycast(lane1Pos.position, Vector2.down, distanceForRay);
                RaycastHit2D ray4 = Physics2D.Raycast(lane4Pos.position, Vector2.down, distanceForRay);




                Debug.DrawRay(lane1Pos.position, Vector2.down * distanceForRay, Color.green, durationfordebug);
                Debug.DrawRay(lane4Pos.position, Vector2.down * distanceForRay, Color.green, durationfordebug);

                // Lane 1 is chosen when both outer lanes are clear. Lane 4 is tried only when lane
                // 1 is blocked, and when both are blocked nothing spawns.
                if (ray1.collider == null)
                {
                    SpawnSideVehicle(1);
                }
                else if (ray4.collider == null)
                {
                    SpawnSideVehicle(4);
                }

            }
            if (isBackwardVehicle)
            {
                RaycastHit2D ray1 = Physics2D.Raycast(lane1Pos.position, Vector2.down, distanceForRay);
                RaycastHit2D ray2 = Physics2D.Raycast(lane2Pos.position, Vector2.down, distanceForRay);
                RaycastHit2D ray3 = Physics2D.Raycast(lane3Pos.position, Vector2.down, distanceForRay);
                RaycastHit2D ray4 = Physics2D.Raycast(lane4Pos.position, Vector2.down, distanceForRay);


                if (ray1.collider == null)
                {
                    SpawnBackwardVehicle(1);
                }
                else if (ray2.collider == null)
                {
                    SpawnBackwardVehicle(2);
                }
                else if (ray3.collider == null)
                {
                    SpawnBackwardVehicle(3);
                }
                else if (ray4.collider == null)
                {
                    SpawnBackwardVehicle(4);
                }

            }
        }
        // Cleared even when no lane was free, so a blocked request is not tried again on later
        // steps.
        isRayCast = false;
        isSideVehicle = false;
        isBackwardVehicle = false;
    }


    void SpawnSideVehicle(int laneNo)
    {



        // Random.Range with int bounds excludes the upper bound, so any index from 0 to Length-1
        // can be chosen.
        Transform choosenVehicle = allSideVehicle[UnityEngine.Random.Range(0, allSideVehicle.Length)];

       
        switch (laneNo)
        {
            case 1:
                // Lane x values are fixed here at plus or minus 38 and 12.5, apart from the lane
                // transforms used for the rays.
                choosenVehicle.position = new Vector3(-38, 300, 0);
                break;
            case 2:
                choosenVehicle.position = new Vector3(-12.5f, 300, 0);
                break;
            case 3:
                choosenVehicle.position = new Vector3(12.5f, 300, 0);
                break;
            case 4:
                choosenVehicle.position = new Vector3(38, 300, 0);
                break;
        }

    }
    void SpawnBackwardVehicle(int laneNo)
    {
        // Uses the same placement as side vehicles but draws from the backward pool. Lanes 2 and 3
        // are reached only through this method.
        Transform choosenVehicle = allBackwardVehicle[UnityEngine.Random.Range(0, allBackwardVehicle.Length)];
        switch (laneNo)
        {
            case 1:
                choosenVehicle.position = new Vector3(-38f, 300, 0);
                break;
            case 2:
                choosenVehicle.position = new Vector3(-12.5f, 300, 0);
                break;
            case 3:
                choosenVehicle.position = new Vector3(12.5f, 300, 0);
                break;
            case 4:
                choosenVehicle.position = new Vector3(38, 300, 0);
                break;
        }

    }
}
