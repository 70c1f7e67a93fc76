using System;
using UnityEngine;

/// <summary>
/// Steering wheel on the car: in button mode a touch on the wheel turns it by the change of the
/// touch's angle about the wheel's centre and it turns back to 0 when let go; in tilt mode the
/// accelerometer sets the angle. Car steers the front wheels by -wheelAngle/15.
/// </summary>
[Serializable]
public class roatewheelmobie : MonoBehaviour
{
    public Texture2D wheelTexture;

    public float maximumAngle = 450f;

    // Degrees a second that the wheel turns back towards 0 with no touch on it.
    public float returnSpeed = 360f;

    // Wheel size as a share of the screen width.
    public float wheelSize = 0.25f;

    [HideInInspector]
    public float wheelAngle = 0f;

    [HideInInspector]
    public game gameScript;

    private bool touching;

    private float touchAngle;

    private Vector2 pivotPoint;

    private Rect wheelPosition;

    public virtual void Start()
    {
        gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
    }

    public virtual void Update()
    {
        // The wheel sits on the side opposite the drive buttons, in screen pixels from the top left.
        float size = Screen.width * wheelSize;
        float left = gameScript.useleftside ? Screen.width * 0.02f : Screen.width * 0.98f - size;
        wheelPosition = new Rect(left, Screen.height * 0.98f - size, size, size);
        pivotPoint = new Vector2(left + size / 2f, wheelPosition.y + size / 2f);
        if (gameScript.usetilt)
        {
            touching = false;
            wheelAngle = Input.acceleration.x * maximumAngle * gameScript.sensitivitycontrol;
        }
        else
        {
            bool held = false;
            for (int i = 0; i < Input.touchCount && !held; i++)
            {
                Vector2 point = new Vector2(Input.GetTouch(i).position.x, Screen.height - Input.GetTouch(i).position.y);
                if (wheelPosition.Contains(point))
                {
                    held = true;
                    float angle = Mathf.Atan2(point.y - pivotPoint.y, point.x - pivotPoint.x) * Mathf.Rad2Deg;
                    if (touching)
                    {
                        wheelAngle += Mathf.DeltaAngle(touchAngle, angle) * gameScript.sensitivitycontrol;
                    }
                    touchAngle = angle;
                }
            }
            touching = held;
            if (!held)
            {
                wheelAngle = Mathf.MoveTowards(wheelAngle, 0f, returnSpeed * Time.deltaTime);
            }
        }
        wheelAngle = Mathf.Clamp(wheelAngle, -maximumAngle, maximumAngle);
    }

    public virtual void OnGUI()
    {
        if (!gameScript.usetilt)
        {
            Matrix4x4 svMat = GUI.matrix;
            GUIUtility.RotateAroundPivot(wheelAngle, pivotPoint);
            GUI.DrawTexture(wheelPosition, wheelTexture);
            GUI.matrix = svMat;
        }
    }
}
