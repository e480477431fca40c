/*
 * A chase camera follows a target transform. Each LateUpdate it eases its yaw toward the target's
 * yaw and its height toward the target's height plus `height`, sits `distance` behind along the
 * eased yaw, then looks at a point above the target. Awake picks the target by this object's name
 * and a tag. The preset methods swap distance, height and aim ratio, and the mission and gameplay
 * presets also turn and shift the target itself.
 */
using System;
using UnityEngine;

[Serializable]
public class CamSmoothFollow : MonoBehaviour
{
    public virtual void Awake()
    {
        if (gameObject.name == "MainCamera")
            target = GameObject.FindGameObjectWithTag("COM").transform;

        if (gameObject.name == "CharacterCamera")
        {
            target = GameObject.FindGameObjectWithTag("CopCOM").transform;
            // Runs after target is set, because it reads and writes the target's transform.
            // SetCamera afterwards changes values only for MainCamera.
            ActivateMissionCamera();
        }

        SetCamera();
    }


    public Transform target;
    public float distance = 8.0f;
    public float height = 2.1f;
    public float targetHeightRatio = 0.5f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public int currentCamera = 1;


    public virtual void LateUpdate()
    {
        if (!target)
            return;


        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + height;


        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;


        // The step is rate times deltaTime. At 60 fps with rotationDamping 3, each frame covers 5%
        // of the remaining angle, taking the short way around 360.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);


        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = target.position;

        // Backs off along the horizontal forward of the eased yaw only. The y value is replaced on
        // the next step.
        transform.position -= currentRotation * Vector3.forward * distance;


        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // With height 4 and ratio 0.5, the aim point sits 2 units above the rigidbody's center of
        // mass.
        if (target.GetComponent<Rigidbody>())
            transform.LookAt(target.GetComponent<Rigidbody>().worldCenterOfMass + Vector3.up * height * targetHeightRatio);
        else
            transform.LookAt(target.position + Vector3.up * height * targetHeightRatio);
    }


    public virtual void SetCamera()
    {
        if (gameObject.name == "MainCamera")
        {
            distance = 8.0f;
            height = 4.0f;
        }
    }


    public virtual void ChangeCamera()
    {
        if (gameObject.name == "MainCamera")
        {
            // Any value other than 1 falls back to preset 1.
            if (currentCamera == 1)
            {
                currentCamera = 2;
                distance = 6.0f;
                height = 3.0f;
            }
            else
            {
                distance = 8.0f;
                height = 4.0f;
                currentCamera = 1;
            }
        }
        else
        {
            if (currentCamera == 1)
            {
                currentCamera = 2;
                distance = 2.0f;
                height = 2.0f;
            }
            else
            {
                distance = 3.0f;
                height = 2.0f;
                currentCamera = 1;
            }
        }
    }


    public virtual void ActivateMissionCamera()
    {
        // Turning the target changes the yaw the camera eases toward, so the camera swings around
        // over the following frames.
        var angles = target.localEulerAngles;
        angles.y = 190;
        target.localEulerAngles = angles;
        distance = 2.5f;
        height = 1.2f;
        targetHeightRatio = 1;

        var position = target.localPosition;
        position.x = -0.48f;
        target.localPosition = position;
    }


    public virtual void ActivateGamePlayCamera()
    {
        var angles = target.localEulerAngles;
        angles.y = 0;
        target.localEulerAngles = angles;
        distance = 3.0f;
        height = 2f;
        targetHeightRatio = 0.6f;

        var position = target.localPosition;
        position.x = 0;
        target.localPosition = position;
    }


    public virtual void RotateCamera()
    {
        target.transform.eulerAngles = new Vector3(0, 60, 0);
    }


    public virtual void Main() {}
}
