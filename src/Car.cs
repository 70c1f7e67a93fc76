/*
 * Drives a four-wheeled vehicle from on-screen touch buttons and reports game events. FixedUpdate
 * reads the forward and backward GUITexture buttons to set a direction, press flags and two fill
 * amounts. It then applies motor or brake torque to all four WheelColliders and steers the front
 * pair from the angle that roatewheelmobie holds. Update places the buttons and their fill
 * overlays each frame, using the tilt and side settings of the game controller and those fill
 * amounts. Collisions and the Crashed, LostObject, OutOfTime and Clear calls set flags that stop
 * motor torque, and the first two also notify the game script.
 */
using System;
using UnityEngine;

[Serializable]
public class Car : MonoBehaviour
{
    public WheelCollider frontRight;

    public WheelCollider frontLeft;

    public WheelCollider backRight;

    public WheelCollider backLeft;

    public GUITexture forwardbtnTexture;

    public GUITexture backwardbtnTexture;

    public GUITexture dumTextureforward;

    public GUITexture dumTexturebackward;

    public roatewheelmobie controlscript;

    public float maxAngle = 0f;

    public float maxTorque = 0f;

    public int brakeTorque = 0;

    [HideInInspector]
    public float wheelAngle = 0f;

    public float turnSpeed = 0f;

    [HideInInspector]
    public bool lostObj = false;

    [HideInInspector]
    public bool crashed = false;

    [HideInInspector]
    public bool outOfTime = false;

    [HideInInspector]
    public bool clear = false;

    [HideInInspector]
    public game gameScript;

    public bool showhookbutton;

    private bool leftpressed;

    private bool rightpressed;

    private bool forwardpressed;

    private bool backwarkpressed;

    private int i;

    private int direction;

    public game gamecontroller;

    public GameObject boat1;

    public GameObject boat2;

    public GameObject boat3;

    public GameObject boat4;

    public float originalWidth = 320f;

    public float originalHeight = 480f;

    private Vector3 scale;

    public GUIStyle Hookbutton;

    public bool gameover;

    public float x31 = 0f;

    public float y31 = 0f;

    public int x1;

    public int y1;

    public int x2;

    public int y2;

    public int x3;

    public int y3;

    public int x4;

    public int y4;

    public int x5;

    public int y5;

    public int x6;

    public int y6;

    public Texture2D wheelTexture;

    private float scaleforward;

    private float scalebackward;

    private Vector2 pivotPoint;

    private Rect wheelPosition;

    public virtual void Start()
    {
        // Lowers the rigidbody's centre of mass to 0.05 units below the object's origin; all four
        // wheels' torque acts on this body.
        rigidbody.centerOfMass = new Vector3(0f, -0.05f, 0f);
        // A GameObject tagged "game" must exist when Start runs, because Crashed and LostObject
        // call into gameScript.
        gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
        // Replaces any inspector value with the component on this same GameObject; FixedUpdate
        // reads its wheelAngle every step.
        controlscript = gameObject.GetComponent<roatewheelmobie>();
        // The hook button is shown in every scene except the one at build index 0.
        if (Application.loadedLevel != 0)
        {
            showhookbutton = true;
        }
        else
        {
            showhookbutton = false;
        }
        gameover = false;
        // PlayerPrefs.GetInt returns 0 when the key is absent, and then no case matches, so each
        // boat keeps the active state it has in the scene.
        int getBoat = PlayerPrefs.GetInt("boat");
        switch (getBoat)
        {
            case 1:
                boat1.SetActive(true);
                boat2.SetActive(false);
                boat3.SetActive(false);
                boat4.SetActive(false);
                break;
            case 2:
                boat2.SetActive(true);
                boat1.SetActive(false);
                boat3.SetActive(false);
                boat4.SetActive(false);
                break;
            case 3:
                boat3.SetActive(true);
                boat1.SetActive(false);
                boat2.SetActive(false);
                boat4.SetActive(false);
                break;
            case 4:
                boat4.SetActive(true);
                boat3.SetActive(false);
                boat2.SetActive(false);
                boat1.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Runs every physics step: direction is -1 reverse, 0 none or 1 forward, and
    /// scaleforward/scalebackward grow by 0.001 per step while held and shrink otherwise, staying
    /// inside 0 to 0.05.
    /// </summary>
    public virtual void FixedUpdate()
    {
        // With exactly one touch only touch 0 is tested, and backward wins over forward; every
        // branch also clears the left and right flags and resets i.
        if (Input.touchCount > 0 && Input.touchCount < 2)
        {
            if (backwardbtnTexture.HitTest(Input.GetTouch(0).position))
            {
                direction = -1;
                backwarkpressed = true;
                rightpressed = leftpressed = forwardpressed = false;
                i = 0;
                // The fill grows only while the result stays below 0.05 and shrinks only while it
                // stays above 0. For example, from 0 it takes about 49 held steps to approach
                // 0.05, and it never goes below 0.
                if (scalebackward + 0.001f < 0.05f)
                {
                    scalebackward += 0.001f;
                }
                if (scaleforward - 0.001f > 0f)
                {
                    scaleforward -= 0.001f;
                }
            }
            else if (forwardbtnTexture.HitTest(Input.GetTouch(0).position))
            {
                direction = 1;
                i = 0;
                forwardpressed = true;
                rightpressed = leftpressed = backwarkpressed = false;
                if (scaleforward + 0.001f < 0.05f)
                {
                    scaleforward += 0.001f;
                }
                if (scalebackward - 0.001f > 0f)
                {
                    scalebackward -= 0.001f;
                }
            }
            else
            {
                forwardpressed = backwarkpressed = false;
                leftpressed = rightpressed = false;
                i = 0;
                direction = 0;
                if (scaleforward - 0.001f > 0f)
                {
                    scaleforward -= 0.001f;
                }
                if (scalebackward - 0.001f > 0f)
                {
                    scalebackward -= 0.001f;
                }
            }
        }
        else if (Input.touchCount > 1)
        {
            if (backwardbtnTexture.HitTest(Input.GetTouch(0).position) || backwardbtnTexture.HitTest(Input.GetTouch(1).position))
            {
                direction = -1;
                backwarkpressed = true;
                if (scalebackward + 0.001f < 0.05f)
                {
                    scalebackward += 0.001f;
                }
                if (scaleforward - 0.001f > 0f)
                {
                    scaleforward -= 0.001f;
                }
            }
            else if (forwardbtnTexture.HitTest(Input.GetTouch(0).position) || forwardbtnTexture.HitTest(Input.GetTouch(1).position))
            {
                direction = 1;
                forwardpressed = true;
                if (scaleforward + 0.001f < 0.05f)
                {
                    scaleforward += 0.001f;
                }
                if (scalebackward - 0.001f > 0f)
                {
                    scalebackward -= 0.001f;
                }
            }
            else
            {
                backwarkpressed = false;
                forwardpressed = false;
                direction = 0;
                if (scaleforward - 0.001f > 0f)
                {
                    scaleforward -= 0.001f;
                }
                if (scalebackward - 0.001f > 0f)
                {
                    scalebackward -= 0.001f;
                }
            }
        }
        // No touch behaves like touching neither button: direction 0, both press flags off, and
        // both fills shrink.
        if (Input.touchCount == 0)
        {
            direction = 0;
            backwarkpressed = forwardpressed = false;
            if (scaleforward - 0.001f > 0f)
            {
                scaleforward -= 0.001f;
            }
            if (scalebackward - 0.001f > 0f)
            {
                scalebackward -= 0.001f;
            }
        }
        // Brakes on the Space key or once the level is cleared; braking cancels any motor torque.
        if (Input.GetKey(KeyCode.Space) || clear)
        {
            backLeft.brakeTorque = brakeTorque;
            backRight.brakeTorque = brakeTorque;
            frontLeft.brakeTorque = brakeTorque;
            frontRight.brakeTorque = brakeTorque;
            backLeft.motorTorque = 0f;
            backRight.motorTorque = 0f;
            frontLeft.motorTorque = 0f;
            frontRight.motorTorque = 0f;
        }
        else
        {
            backRight.brakeTorque = 0f;
            backLeft.brakeTorque = 0f;
            frontRight.brakeTorque = 0f;
            frontLeft.brakeTorque = 0f;
            if (forwardpressed || backwarkpressed)
            {
                // Once any end-state flag is set, holding a button no longer drives the wheels,
                // although brakes stay released unless Space or clear applies them.
                if (crashed || lostObj || outOfTime || clear)
                {
                    backRight.motorTorque = 0f;
                    backLeft.motorTorque = 0f;
                    frontLeft.motorTorque = 0f;
                    frontRight.motorTorque = 0f;
                }
                else
                {
                    // All four wheels get maxTorque times direction, scaled by the step time. For
                    // example, maxTorque 5000, direction -1 and a 0.02 s physics step give -100 on
                    // each wheel.
                    backRight.motorTorque = maxTorque * direction * Time.deltaTime;
                    backLeft.motorTorque = maxTorque * direction * Time.deltaTime;
                    frontRight.motorTorque = maxTorque * direction * Time.deltaTime;
                    frontLeft.motorTorque = maxTorque * direction * Time.deltaTime;
                }
            }
            else
            {
                backRight.motorTorque = 0f;
                backLeft.motorTorque = 0f;
                frontLeft.motorTorque = 0f;
                frontRight.motorTorque = 0f;
            }
        }
        // Both front wheels steer to minus one fifteenth of the control angle. For example, a
        // wheelAngle of 450 gives a steerAngle of -30 degrees.
        frontRight.steerAngle = -controlscript.wheelAngle / 15f;
        frontLeft.steerAngle = -controlscript.wheelAngle / 15f;
        // Both buttons are hidden while gameover is true, so they stop showing during a game over.
        if (!gameover)
        {
            forwardbtnTexture.enabled = true;
            backwardbtnTexture.enabled = true;
        }
        else
        {
            forwardbtnTexture.enabled = false;
            backwardbtnTexture.enabled = false;
        }
    }

    /// <summary>
    /// Repositions the two buttons and their overlays every frame. In each branch the x offset is
    /// W*(1024-k)/1024 for a constant k, so k 940 on a 1024-wide screen gives 84 pixels, and any k
    /// above 1024 gives a negative offset. The y term cancels to -497/1024 of the height (-501 for
    /// the overlays), which is about -373 on a 768-high screen.
    /// </summary>
    public virtual void Update()
    {
        if (!gameover)
        {
            if (!gamecontroller.usetilt)
            {
                if (gamecontroller.useleftside)
                {
                    backwardbtnTexture.pixelInset = new Rect(Screen.width - 940f * Screen.width / 1024f, Screen.height - Screen.height - 497f * Screen.height / 1024f, Screen.width * 0.18f, Screen.width * 0.15f);
                    forwardbtnTexture.pixelInset = new Rect(Screen.width - 737f * Screen.width / 1024f, Screen.height - Screen.height - 497f * Screen.height / 1024f, Screen.width * 0.1f, Screen.width * 0.18f);
                    // The overlays sit 4/1024 of the height lower and shrink as the fill grows.
                    // For example, with W 1024, x31 0 and scaleforward 0.03, the height is
                    // 1024*0.15 = 153.6 instead of 184.3.
                    dumTextureforward.pixelInset = new Rect(Screen.width - 737f * Screen.width / 1024f, Screen.height - Screen.height - 501f * Screen.height / 1024f, Screen.width * 0.1f, Screen.width * (0.18f + x31 - scaleforward));
                    dumTexturebackward.pixelInset = new Rect(Screen.width - 940f * Screen.width / 1024f, Screen.height - Screen.height - 501f * Screen.height / 1024f, Screen.width * 0.18f, Screen.width * (0.15f + x31 - scalebackward));
                }
                else
                {
                    backwardbtnTexture.pixelInset = new Rect(Screen.width - 1539f * Screen.width / 1024f, Screen.height - Screen.height - 497f * Screen.height / 1024f, Screen.width * 0.15f, Screen.width * 0.15f);
                    forwardbtnTexture.pixelInset = new Rect(Screen.width - 1369f * Screen.width / 1024f, Screen.height - Screen.height - 497f * Screen.height / 1024f, Screen.width * 0.1f, Screen.width * 0.18f);
                    dumTextureforward.pixelInset = new Rect(Screen.width - 1369f * Screen.width / 1024f, Screen.height - Screen.height - 501f * Screen.height / 1024f, Screen.width * 0.1f, Screen.width * (0.18f + x31 - scaleforward));
                    dumTexturebackward.pixelInset = new Rect(Screen.width - 1539f * Screen.width / 1024f, Screen.height - Screen.height - 501f * Screen.height / 1024f, Screen.width * 0.15f, Screen.width * (0.15f + x31 - scalebackward));
                }
            }
            // In tilt mode the buttons move to the 743 and 1492 columns, and the side setting
            // decides which button takes which column.
            if (gamecontroller.usetilt)
            {
                if (gamecontroller.useleftside)
                {
                    backwardbtnTexture.pixelInset = new Rect(Screen.width - 743f * Screen.width / 1024f, Screen.height - Screen.height - 497f * Screen.height / 1024f, Screen.width * 0.18f, Screen.width * 0.15f);
                    forwardbtnTexture.pixelInset = new Rect(Screen.width - 1492f * Screen.width / 1024f, Screen.height - Screen.height - 497f * Screen.height / 1024f, Screen.width * 0.1f, Screen.width * 0.18f);
                    dumTextureforward.pixelInset = new Rect(Screen.width - 1492f * Screen.width / 1024f, Screen.height - Screen.height - 501f * Screen.height / 1024f, Screen.width * 0.1f, Screen.width * (0.18f + x31 - scaleforward));
                    dumTexturebackward.pixelInset = new Rect(Screen.width - 743f * Screen.width / 1024f, Screen.height - Screen.height - 501f * Screen.height / 1024f, Screen.width * 0.18f, Screen.width * (0.15f + x31 - scalebackward));
                }
                else
                {
                    backwardbtnTexture.pixelInset = new Rect(Screen.width - 1492f * Screen.width / 1024f, Screen.height - Screen.height - 497f * Screen.height / 1024f, Screen.width * 0.18f, Screen.width * 0.15f);
                    forwardbtnTexture.pixelInset = new Rect(Screen.width - 743f * Screen.width / 1024f, Screen.height - Screen.height - 497f * Screen.height / 1024f, Screen.width * 0.1f, Screen.width * 0.18f);
                    dumTextureforward.pixelInset = new Rect(Screen.width - 743f * Screen.width / 1024f, Screen.height - Screen.height - 501f * Screen.height / 1024f, Screen.width * 0.1f, Screen.width * (0.18f + x31 - scaleforward));
                    dumTexturebackward.pixelInset = new Rect(Screen.width - 1492f * Screen.width / 1024f, Screen.height - Screen.height - 501f * Screen.height / 1024f, Screen.width * 0.18f, Screen.width * (0.15f + x31 - scalebackward));
                }
            }
        }
    }

    /// <summary>
    /// Scale maps a 320x480 reference layout onto the current screen. The GUI matrix is put back
    /// before the method returns, so later GUI calls keep the matrix they had.
    /// </summary>
    public virtual void OnGUI()
    {
        pivotPoint = new Vector2(Screen.width / 2, Screen.height / 2 - Screen.width * 0.3f);
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1f;
        Matrix4x4 svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.matrix = svMat;
    }

    public virtual void OnCollisionEnter(Collision col)
    {
        string obj = col.gameObject.tag;
        // Only these tags count as a crash. While crashed is already true, further hits are
        // ignored, so the game script is not told again.
        if ((obj == "cone" || obj == "baricade" || obj == "fence" || obj == "pole" || obj == "wall" || obj == "block" || obj == "pipe") && !crashed)
        {
            Crashed();
        }
    }

    public virtual void Crashed()
    {
        // The flag is set before notifying the game, so from the next physics step FixedUpdate
        // gives the wheels no motor torque.
        crashed = true;
        gameScript.Crashed();
    }

    public virtual void LostObject()
    {
        // Like Crashed, this stops motor torque, then reports the lost cargo to the game script.
        lostObj = true;
        gameScript.CargoLost();
    }

    public virtual void OutOfTime()
    {
        // Only sets the flag; FixedUpdate then withholds motor torque.
        outOfTime = true;
    }

    public virtual void Clear()
    {
        // Besides stopping motor torque, clear makes FixedUpdate apply brakeTorque to all four
        // wheels every step.
        clear = true;
    }
}
