/*
 * Names body bones grouped as right arm, left arm, right leg and left leg, then chest and head.
 */
using UnityEngine;

public enum vHumanBones
{
    RightHand,
    RightLowerArm,
    RightUpperArm,
    RightShoulder,

    LeftHand,
    LeftLowerArm,
    LetfUpperArm,
    LeftShoulder,

    RightFoot,
    RightLowerLeg,
    RightUpperLeg,

    LeftFoot,
    LeftLowerLeg,
    LeftUpperLeg,

    Chest,
    Head
}
