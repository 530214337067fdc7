// Stand-in for the EasyTouch Controls asset's ETCJoystick.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ETCJoystick : UnityEngine.MonoBehaviour
{
    public ETCAxis axisX;
    public Transform cameraLookAt;
    public Transform cameraTransform;
}
