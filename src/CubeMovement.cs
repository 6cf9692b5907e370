/*
 * Moves the object each frame from the horizontal and vertical input axes and pushes it steadily
 * along its local z. Both speeds double while Space is held and grow over time.
 */
using System;
using UnityEngine;

[Serializable]
public class CubeMovement : MonoBehaviour
{
    public float moveSpeed;

    public float currentMoveSpeed;

    public float fallDownSpeed;

    public float currentFallDownSpeed;

    public CubeMovement()
    {
        currentFallDownSpeed = 5f;
        currentMoveSpeed = 10f;
    }

    public virtual void Start()
    {
        fallDownSpeed = currentFallDownSpeed;
        moveSpeed = currentMoveSpeed;
    }

    public virtual void Update()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            fallDownSpeed = currentFallDownSpeed*2;
            moveSpeed = currentMoveSpeed*2;
        }
        else
        {
            fallDownSpeed = currentFallDownSpeed;
            moveSpeed = currentMoveSpeed;
        }

        transform.Translate(Input.GetAxis("Horizontal")*moveSpeed*Time.deltaTime,
            Input.GetAxis("Vertical")*moveSpeed*Time.deltaTime, fallDownSpeed*Time.deltaTime);

        // The base speeds rise by one unit per second. After 10 seconds the forward speed is 15,
        // or 30 with Space held.
        currentFallDownSpeed += Time.deltaTime*1;
        currentMoveSpeed += Time.deltaTime*1;
    }
}
