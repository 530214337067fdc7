/*
 * Stores the png name a GameObject is expected to show.
 */
using UnityEngine;
using UnityEngine.UI;


[ExecuteInEditMode]
public class SpriteLoadingStatus : MonoBehaviour
{
    public string expectedSpriteName;
}
