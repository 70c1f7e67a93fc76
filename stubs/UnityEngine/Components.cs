// Stand-in for the Unity engine, which can't be had here: the sound, physics and screen-texture
// components hold what the scripts set, with no sound output, physics or rendering.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        /// <summary>Set by the host, as the inspector does.</summary>
        public AudioClip clip;

        public bool isPlaying;

        /// <summary>The clips played since the host last cleared it.</summary>
        public static readonly List<string> played = new List<string>();

        public void Play()
        {
            isPlaying = true;
            played.Add(clip.name);
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            played.Add(clip.name);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;

        public bool freezeRotation;
    }

    public class WheelCollider : Component
    {
        public float motorTorque;

        public float brakeTorque;

        public float steerAngle;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        /// <summary>The texture's rect in screen pixels from the bottom left: transform.position is a
        /// viewport position from 0 to 1, and pixelInset is added to it.</summary>
        public Rect screenRect
        {
            get
            {
                Vector3 at = transform.position;
                return new Rect(at.x * Screen.width + pixelInset.x, at.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            }
        }

        public bool HitTest(Vector2 screenPosition)
        {
            return screenRect.Contains(screenPosition);
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }
}
