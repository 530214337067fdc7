// Stand-in for the EasyTouch Controls asset's ETCAxis: one axis of a control and the transform it drives.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ETCAxis
{
    public Transform directTransform;
}
