/*
 * Names the three input sources: mouse and keyboard, joystick, or mobile.
 */
using UnityEngine;

namespace Invector.CharacterController
{
    [HideInInspector]
    public enum InputDevice
    {
        MouseKeyboard,
        Joystick,
        Mobile
    }
}
