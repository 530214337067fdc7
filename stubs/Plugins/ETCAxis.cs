// Stand-in for the EasyTouch Controls asset's ETCAxis.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ETCAxis
{
    public Transform directTransform;
}
