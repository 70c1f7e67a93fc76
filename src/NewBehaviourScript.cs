using System;
using UnityEngine;

/// <summary>
/// Floating effect on the boat: while allowfloating it bobs up and down about its start height, a
/// sine wave in game time; game clears allowfloating while paused, and the boat then holds still.
/// </summary>
[Serializable]
public class NewBehaviourScript : MonoBehaviour
{
    public bool allowfloating = true;

    public float height = 0.05f;

    public float speed = 2f;

    private float startHeight;

    private float floatTime;

    public virtual void Start()
    {
        startHeight = transform.localPosition.y;
    }

    public virtual void Update()
    {
        if (allowfloating)
        {
            floatTime += Time.deltaTime;
            Vector3 position = transform.localPosition;
            position.y = startHeight + Mathf.Sin(floatTime * speed) * height;
            transform.localPosition = position;
        }
    }
}
