using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The black cover between scenes: fades out to clear the screen or in to close it.
/// </summary>
public class BBGAnim : MonoBehaviour
{
    public float duration = 0.5f;

    /// <summary>
    /// true clears the cover, false closes it over the screen; onComplete runs when the fade ends.
    /// Uses nothing set in Awake, since GameManager calls it from its own Awake.
    /// </summary>
    public void SingleWay(bool isOpen, Action onComplete)
    {
        gameObject.SetActive(true);
        SpriteRenderer cover = GetComponent<SpriteRenderer>();
        cover.color = new Color(0, 0, 0, isOpen ? 1 : 0);
        cover.DOColor(new Color(0, 0, 0, isOpen ? 0 : 1), duration).OnComplete(() => onComplete());
    }
}
