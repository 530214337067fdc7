using System;
using UnityEngine;

/// <summary>
/// One node of a PathModify route: its position and the least time, in seconds, spent on the leg
/// that starts there.
/// </summary>
[Serializable]
public class pointInfo
{
    public Vector3 pos;
    public float duration;
}
