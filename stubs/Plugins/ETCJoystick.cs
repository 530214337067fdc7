// Stand-in for the EasyTouch Controls asset's ETCJoystick: keeps the targets the game sets (the
// character its X axis turns, the camera and what it looks at); there is no touch input to move them.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ETCJoystick : UnityEngine.MonoBehaviour
{
    public ETCAxis axisX = new ETCAxis();
    public Transform cameraLookAt;
    public Transform cameraTransform;
}
