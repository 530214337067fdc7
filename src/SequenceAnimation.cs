using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One named animation of a SequenceAnimator: its frames in order.
/// </summary>
[Serializable]
public class SequenceAnimation
{
    public string name;
    public List<Sprite> sprites = new List<Sprite>();
}
