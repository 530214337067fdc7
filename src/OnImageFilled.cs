using UnityEngine;

/// <summary>
/// Called with the target object once its Image or SpriteRenderer shows the loaded sprite.
/// </summary>
public delegate void OnImageFilled(GameObject go);
