using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class FullscreenSprite : MonoBehaviour
{
    void Start()
    {
        Fill();
    }

    void OnValidate()
    {
        Fill();
    }

    /// <summary>
    /// Scales the sprite so the screen's longer axis is covered, centred at world origin; needs an
    /// orthographic main camera and a sprite.
    /// </summary>
    void Fill()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        // Orthographic size is half the view height, so size 5 gives 10 world units tall.
        float worldScreenHeight = Camera.main.orthographicSize * 2f;
        Vector2 targetAspectRatio = new Vector2(Camera.main.aspect * worldScreenHeight, worldScreenHeight);
        Vector2 spriteSizeInUnits = spriteRenderer.sprite.bounds.size;

        // The sprite's bounds are unscaled, so the new scale starts from one, not the current
        // scale, and a second fill gives the same size.
        Vector2 newSize = Vector2.one;

        // determine if height or width needs the overflow
        if (targetAspectRatio.x >= targetAspectRatio.y)
        {
            // Example: view 17.8 wide, sprite 8.9 wide gives scale 2 on both axes,
            // keeping the sprite's proportions.
            newSize *= targetAspectRatio.x / spriteSizeInUnits.x;
        }
        else
        {
            newSize *= targetAspectRatio.y / spriteSizeInUnits.y;
        }

        // update position and scale
        transform.position = Vector2.zero;
        transform.localScale = newSize;
    }
}
