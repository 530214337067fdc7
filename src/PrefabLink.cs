using UnityEngine;

/// <summary>
/// Links a component to the prefab it was created from.
/// </summary>

[DisallowMultipleComponent]
[ExecuteInEditMode]
[AddComponentMenu("Prefab Link")]
public class PrefabLink : MonoBehaviour
{
	/// <summary>
	/// Name of the prefab that created this object.
	/// </summary>

	public string PrefabName = string.Empty;
}
