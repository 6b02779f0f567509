/*
 * Slides this board to local x 0 at start with DOTween; CallAnimUp tweens its y to 30 or -30 by
 * isUp, and CallAnimUpTrack tweens trackRoad's y to 25.
 */
using DG.Tweening;
using UnityEngine;

public class MoveBord : MonoBehaviour
{
    public bool isUp;
    public Transform trackRoad;
    // Start is called before the first frame update
    void Start()
    {
        transform.DOLocalMoveX(0, 0.5f);
    }

    public void CallAnimUp()
    {
        if(isUp){
            transform.DOLocalMoveY(30, 1f);
        }else{
            transform.DOLocalMoveY(-30, 1f);
        }
    }

    public void CallAnimUpTrack()
    {
       trackRoad.DOLocalMoveY(25, 2f);
    }
}
