/*
 * Holds an inspector-set array of materials and has no behavior of its own.
 */
using UnityEngine;

public class MaterialContainer : MonoBehaviour
{
    public Material[] materials;
}
