using UnityEngine;

/// <summary>
/// Called with the sprite once an atlas or single-file sprite load finishes.
/// </summary>
public delegate void OnSpriteLoaded(Sprite sprite);
