/*
 * Turns touch drags into first-person look. Drags on the right two-thirds of the screen add to yaw
 * and pitch targets. These targets are smoothed twice before yaw is applied to the parent
 * transform and pitch to this one.
 */
using UnityEngine;

public class Look : MonoBehaviour
{

    float horizontalLook;
    float verticalLook;
    float _oldSensi;
    float recoil;
    float horizontalVelocity;
    float verticalVelocity;
    public float sensitivity = 10;

    void LateUpdate()
    {
        if (Input.touchCount > 0)
        {
            foreach (Touch aTouch in Input.touches)
            {
                // Touches on the left third of the screen are ignored. Scaling by deltaTime keeps
                // turning frame-rate dependent on drag speed.
                if (aTouch.position.x > Screen.width / 3 && aTouch.phase == TouchPhase.Moved)
                {
                    verticalLook -= aTouch.deltaPosition.y * sensitivity * Time.deltaTime;
                    horizontalLook += aTouch.deltaPosition.x * sensitivity * Time.deltaTime;
                }
            }
        }
        verticalLook = Mathf.Clamp(verticalLook, -70, 70);
        // Recoil is subtracted after the clamp, on every frame while it is nonzero. From pitch 70
        // with recoil 2, the pitch drops to 68, then to 66 on the next frame.
        verticalLook -= recoil;

        PlayerRotation();
        CameraRotation();
    }

    private void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        horizontalLook = transform.eulerAngles.y;

        // Set up sensitivity
        if (ProgressManager.Instance)
        {
            sensitivity = ProgressManager.Instance.sensitivity;
        }
        // The value saved here comes after the ProgressManager override, so ResetSensitivity
        // restores the startup sensitivity.
        _oldSensi = sensitivity;
    }

    public void SetRecoil(float amount)
    {
        recoil = amount;
    }

    public void SetYaw(float yaw)
    {
        horizontalLook = yaw;
    }

    void CameraRotation()
    {
        Quaternion characterRot = Quaternion.Euler(transform.localEulerAngles);
        // The pitch is smoothed in two stages: the angle moves toward the target at rate 30·dt,
        // then the rotation eases toward it at rate 20·dt.
        verticalVelocity = Mathf.Lerp(verticalVelocity, verticalLook, Time.deltaTime * 30);
        Quaternion deltaR = Quaternion.Euler(new Vector3(verticalVelocity, 0, 0));
        transform.localRotation = Quaternion.Lerp(characterRot, deltaR, Time.deltaTime * 20);
    }

    void PlayerRotation()
    {
        // A parent transform is required, because yaw turns the parent in world space.
        Quaternion characterRot = Quaternion.Euler(transform.parent.eulerAngles);
        horizontalVelocity = Mathf.Lerp(horizontalVelocity, horizontalLook, Time.deltaTime * 30);
        Quaternion deltaR = Quaternion.Euler(new Vector3(0, horizontalVelocity, 0));
        transform.parent.rotation = Quaternion.Lerp(characterRot, deltaR, Time.deltaTime * 20);
    }

    void GyroCheck()
    {
        Gyroscope myGyro = Input.gyro;
        transform.rotation = new Quaternion(myGyro.attitude.x, myGyro.attitude.y, 0, -myGyro.attitude.w);
    }

    public void ResetSensitivity()
    {
        sensitivity = _oldSensi;
    }
}
