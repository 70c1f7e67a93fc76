/*
 * Keeps a camera at a fixed distance and pitch around the object tagged "car". Start picks a
 * starting yaw from the scene name, and an on-screen button turns the view by 90 degrees at a
 * time. Start plays the attached audio when the "sound" preference is 1, and LateUpdate stops it
 * on game over.
 */
using System;
using UnityEngine;
[Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]

public class MouseOrbit : MonoBehaviour
{
    public Transform target;

    public float distance;

    public float xSpeed;

    public float ySpeed;

    public int yMinLimit;

    public int yMaxLimit;

    private float x;

    private float y;

    public float camyrotation;

    public bool ispaused;

    public bool gameover;

    public float originalWidth;

    public float originalHeight;

    private Vector3 scale;

    public GUIStyle Rightrotation;

    public float currentangle;

    public MouseOrbit()
    {
        distance = 10f;
        xSpeed = 250f;
        ySpeed = 120f;
        yMinLimit = -20;
        yMaxLimit = 80;
        camyrotation = 20f;
        originalWidth = 320f;
        originalHeight = 480f;
    }

    public virtual void Start()
    {
        target = GameObject.FindGameObjectWithTag("car").transform;
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (rigidbody)
        {
            rigidbody.freezeRotation = true;
        }
        // Scenes not listed here keep the yaw taken from the camera's own starting rotation.
        if (Application.loadedLevelName == "Level 1")
        {
            x = currentangle = 180f;
        }
        if (Application.loadedLevelName == "Level 4")
        {
            x = currentangle = 90f;
        }
        if (Application.loadedLevelName == "Level 3")
        {
            x = currentangle = -90f;
        }
        if (Application.loadedLevelName == "ForestMountain")
        {
            x = currentangle = 360f;
        }
        if (Application.loadedLevelName == "Obstacle1")
        {
            x = currentangle = 180f;
        }
        if (Application.loadedLevelName == "Obstacle2")
        {
            x = currentangle = 90f;
        }
        if (Application.loadedLevelName == "Obstacle3")
        {
            x = currentangle = 0;
        }
        if (Application.loadedLevelName == "Obstacle4")
        {
            x = currentangle = 90f;
        }
        if (Application.loadedLevelName == "Obstacle5")
        {
            x = currentangle = 180f;
        }
        if (Application.loadedLevelName == "Airport")
        {
            x = currentangle = 90f;
        }
        ispaused = false;
        gameover = false;
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            audio.Play();
        }
    }

    public virtual void LateUpdate()
    {
        if (gameover)
        {
            audio.Stop();
        }
        if (target)
        {
            // x always ends each frame equal to currentangle, so a button press turns the view at
            // once rather than gradually.
            if (x != currentangle)
            {
                x += Time.deltaTime;
            }
            x = currentangle;
            Quaternion rotation = Quaternion.Euler(camyrotation, x, 0f);
            // The camera sits distance units behind the target along the rotated view. For
            // example, yaw 0, pitch 20 and distance 10 put it about 9.40 behind and 3.42 above.
            Vector3 position = rotation * new Vector3(0f, 0f, -distance) + target.position;
            transform.rotation = rotation;
            transform.position = position;
        }
    }

    public virtual void OnGUI()
    {
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1f;
        Matrix4x4 svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        // The button sits at (278, 4) with size 40x80 in 320x480 reference units and is scaled to
        // the screen. It is ignored while paused or over.
        if (!ispaused && !gameover && GUI.Button(new Rect(originalWidth - 42f, originalHeight - 476f, 40f, 80f), string.Empty, Rightrotation))
        {
            Debug.Log(currentangle);
            // Only an exact 360 wraps, so from 180 presses give 270, 360, 90, 180; a start of -90
            // steps through 0 into the same cycle.
            if (currentangle == 360f)
            {
                currentangle = 0f;
            }
            currentangle += 90f;
        }
        GUI.matrix = svMat;
    }

    /// <summary>
    /// Wraps once by 360 before clamping. For example, 400 becomes 40, and -400 becomes -40, which
    /// is then clamped to min..max.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360f)
        {
            angle += 360f;
        }
        if (angle > 360f)
        {
            angle -= 360f;
        }
        return Mathf.Clamp(angle, min, max);
    }
}
