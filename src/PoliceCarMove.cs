using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Chases behind the player, following its lane a moment later; at game over it drives up to it.
/// </summary>
public class PoliceCarMove : MonoBehaviour
{
    public Transform player;

    public float followDelay = 0.5f;

    public float catchUpDistance = 40;

    IEnumerator Start()
    {
        while (true)
        {
            yield return new WaitForSeconds(followDelay);
            if (transform.localPosition.x != player.localPosition.x)
                transform.DOLocalMoveX(player.localPosition.x, followDelay);
        }
    }

    public void PoliceCarMoveAtPlayerPos()
    {
        // PlayerScript kills this car's tweens and coroutines right after the game over, so the
        // move starts from CallbackDelay once that has happened.
        CallbackDelay.Instance.CallAndDelay(0, () =>
        {
            transform.DOLocalMoveX(player.localPosition.x, 0.5f);
            transform.DOLocalMoveY(player.localPosition.y - catchUpDistance, 0.5f);
        });
    }
}
