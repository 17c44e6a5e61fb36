/*
 * Scales the sprite with the target camera's orthographic size every frame and swaps its sprite to
 * the background for a level's world, where each world spans eight levels.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class BackgroundScaler : MonoBehaviour
{
    public static BackgroundScaler main;

    private SpriteRenderer thisRenderer;
    public Camera targetCamera;
    public List<Sprite> backgrounds = new List<Sprite>();
    public float minSize = 5.0f;
    public float multiplier = 0.2f;

    private void Awake()
    {
        main = this;
        this.thisRenderer = this.GetComponent<SpriteRenderer>();
    }

    private void LateUpdate()
    {
        // Runs after camera updates; the size is floored at minSize, so size 10 gives scale 2 and
        // any size under 5 gives 1.
        this.transform.localScale = Vector3.one * Mathf.Max(this.minSize, this.targetCamera.orthographicSize) * this.multiplier;
    }

    public void ChangeBG(int levelNumber)
    {
        // Level 8 gives 8/8=1, then decrements to 0; level 9 gives 1, so levels 1 to 8 share
        // backgrounds[0].
        int worldNumber = levelNumber / 8;
        if (levelNumber % 8 == 0)
            --worldNumber;
        thisRenderer.sprite = backgrounds[worldNumber];
    }
}
