/*
 * Runs an orbit camera that follows the player. Update adds yaw and pitch from the mouse and
 * analog axes and aims the camera. It then moves the camera offset forward until the view to the
 * player is clear, and eases toward that result. Public setters change the target offsets, the
 * field of view and the upper pitch limit. The Reset methods restore the inspector values and the
 * default field of view that Awake captures.
 */
using UnityEngine;
using ControlFreak2;

public class ThirdPersonOrbitCamBasic : MonoBehaviour
{
    public Transform player;

    /// <summary>
    /// Yaw and pitch in degrees. Yaw is unbounded; pitch is clamped each frame.
    /// </summary>
    private float angleH = 0;
    private float angleV = 0;
    public Vector3 pivotOffset = new Vector3(0.0f, 1.0f, 0f);
    public Vector3 camOffset = new Vector3(0.4f, 0.5f, -2.0f);

    public float smooth = 10f;
    public float horizontalAimingSpeed = 6f;
    public float verticalAimingSpeed = 6f;
    public float maxVerticalAngle = 30f;
    public float minVerticalAngle = -60f;
    public string XAxis = "Analog X";
    public string YAxis = "Analog Y";

    private Transform cam;
    private Vector3 relCameraPos;
    private float relCameraPosMag;
    private Vector3 smoothPivotOffset;
    private Vector3 smoothCamOffset;
    private Vector3 targetPivotOffset;
    private Vector3 targetCamOffset;

    private float defaultFOV;
    private float targetFOV;
    private float targetMaxVerticalAngle;

    public float GetH
    {
        get { return angleH; }
    }

    private void Awake()
    {
        cam = transform;
        cam.position = player.position + Quaternion.identity * pivotOffset + Quaternion.identity * camOffset;
        cam.rotation = Quaternion.identity;
        relCameraPos = transform.position - player.position;
        // Ray length used by ViewingPosCheck: the starting camera-to-player distance minus 0.5.
        relCameraPosMag = relCameraPos.magnitude - 0.5f;
        smoothPivotOffset = pivotOffset;
        smoothCamOffset = camOffset;
        defaultFOV = cam.GetComponent<Camera>().fieldOfView;
        // The starting yaw matches the player's heading, so the negative z offset places the
        // camera behind the player.
        angleH = player.eulerAngles.y;

        ResetTargetOffsets();
        ResetFOV();
        ResetMaxVerticalAngle();

    }

    private void Update()
    {
        // Mouse deltas are applied per frame without deltaTime, while the stick is scaled by 60
        // times deltaTime. At 60 fps, a full stick deflection turns as fast as a mouse delta of 1.
        angleH += Mathf.Clamp(CF2Input.GetAxis("Mouse X"), -1, 1) * horizontalAimingSpeed;
        angleV += Mathf.Clamp(CF2Input.GetAxis("Mouse Y"), -1, 1) * verticalAimingSpeed;

        angleH += Mathf.Clamp(CF2Input.GetAxis(XAxis), -1, 1) * 60 * horizontalAimingSpeed * Time.deltaTime;
        angleV += Mathf.Clamp(CF2Input.GetAxis(YAxis), -1, 1) * 60 * verticalAimingSpeed * Time.deltaTime;

        // The upper limit is read from targetMaxVerticalAngle so SetMaxVerticalAngle can change it
        // at runtime. The default range is -60 to 30.
        angleV = Mathf.Clamp(angleV, minVerticalAngle, targetMaxVerticalAngle);

        Quaternion camYRotation = Quaternion.Euler(0, angleH, 0);
        // Pitch is negated because a positive Euler X angle tilts the view downward in Unity.
        Quaternion aimRotation = Quaternion.Euler(-angleV, angleH, 0);
        cam.rotation = aimRotation;
        cam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(cam.GetComponent<Camera>().fieldOfView, targetFOV, Time.deltaTime);

        // The pivot turns with yaw only, so looking up or down does not move it. The camera offset
        // uses the full aim rotation.
        Vector3 baseTempPosition = player.position + camYRotation * targetPivotOffset;
        Vector3 noCollisionOffset = targetCamOffset;
        // Steps z from the target toward zero in steps of 0.5 until both rays are clear. A target
        // of -2 tries -2, -1.5, -1, -0.5 and 0. When the target is a multiple of 0.5, reaching 0
        // ends the loop even if the view is still blocked.
        for (float zOffset = targetCamOffset.z; zOffset <= 0; zOffset += 0.5f)
        {
            noCollisionOffset.z = zOffset;
            if (DoubleViewingPosCheck(baseTempPosition + aimRotation * noCollisionOffset, Mathf.Abs(zOffset)) || zOffset == 0)
                break;
        }
        // Lerping by smooth times deltaTime eases toward the target. With smooth at 10 and 60 fps,
        // each frame closes about a sixth of the gap.
        smoothPivotOffset = Vector3.Lerp(smoothPivotOffset, targetPivotOffset, smooth * Time.deltaTime);
        smoothCamOffset = Vector3.Lerp(smoothCamOffset, noCollisionOffset, smooth * Time.deltaTime);

        cam.position = player.position + camYRotation * smoothPivotOffset + aimRotation * smoothCamOffset;
    }

    public void SetTargetOffsets(Vector3 newPivotOffset, Vector3 newCamOffset)
    {
        targetPivotOffset = newPivotOffset;
        targetCamOffset = newCamOffset;
    }

    public void ResetTargetOffsets()
    {
        targetPivotOffset = pivotOffset;
        targetCamOffset = camOffset;
    }

    public void ResetYCamOffset()
    {
        targetCamOffset.y = camOffset.y;
    }

    public void SetYCamOffset(float y)
    {
        targetCamOffset.y = y;
    }

    public void SetXCamOffset(float x)
    {
        targetCamOffset.x = x;
    }


    public void SetFOV(float customFOV)
    {
        this.targetFOV = customFOV;
    }

    public void ResetFOV()
    {
        this.targetFOV = defaultFOV;
    }

    public void SetMaxVerticalAngle(float angle)
    {
        this.targetMaxVerticalAngle = angle;
    }

    public void ResetMaxVerticalAngle()
    {
        this.targetMaxVerticalAngle = maxVerticalAngle;
    }



    bool DoubleViewingPosCheck(Vector3 checkPos, float offset)
    {
        // The rays aim at a point half the capsule height above the player's position.
        float playerFocusHeight = player.GetComponent<CapsuleCollider>().height * 0.5f;
        return ViewingPosCheck(checkPos, playerFocusHeight) && ReverseViewingPosCheck(checkPos, playerFocusHeight, offset);
    }

    bool ViewingPosCheck(Vector3 checkPos, float deltaPlayerHeight)
    {
        RaycastHit hit;
        // Casts from the candidate position toward the player's focus point over the fixed
        // relCameraPosMag length. Any non-trigger collider other than the player blocks the view.
        if (Physics.Raycast(checkPos, player.position + Vector3.up * deltaPlayerHeight - checkPos, out hit, relCameraPosMag))
            if (hit.transform != player && !hit.transform.GetComponent<Collider>().isTrigger)
                return false;
        return true;
    }

    bool ReverseViewingPosCheck(Vector3 checkPos, float deltaPlayerHeight, float maxDistance)
    {
        RaycastHit hit;
        // Casts the other way, from the player's focus along the direction to the candidate, only
        // as far as the current z offset's size. Hits on the player or this camera are ignored.
        if (Physics.Raycast(player.position + Vector3.up * deltaPlayerHeight, checkPos - player.position, out hit, maxDistance))
            if (hit.transform != player && hit.transform != transform && !hit.transform.GetComponent<Collider>().isTrigger)
                return false;
        return true;
    }

    public float GetCurrentPivotMagnitude(Vector3 finalPivotOffset)
    {
        // Distance between the given pivot offset and the current smoothed one.
        return Mathf.Abs((finalPivotOffset - smoothPivotOffset).magnitude);
    }
}
