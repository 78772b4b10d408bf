// Stand-in for the Invector third-person controller asset: the members the game's scripts use, and
// the types named only in their signatures.
using System.Collections.Generic;
using UnityEngine;

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour
    {
        public float currentHealth;
    }

    public class vShooterManager : MonoBehaviour
    {
        public bool alwaysAiming;
    }
}

namespace Invector.EventSystems
{
    public class vDamage
    {
    }
}

namespace Invector.ItemManager
{
    public class vItem
    {
    }

    public class vItemSlot
    {
    }
}

public class vShooterWeapon
{
}

public class vThirdPersonCamera : MonoBehaviour
{
    public vThirdPersonCameraListData CameraStateList = new vThirdPersonCameraListData();
}

public class vThirdPersonCameraListData
{
    public List<vThirdPersonCameraState> tpCameraStates = new List<vThirdPersonCameraState>();
}

public class vThirdPersonCameraState
{
    public float xMouseSensitivity;
    public float yMouseSensitivity;
}
