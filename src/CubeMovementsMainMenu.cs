/*
 * Moves the menu cube forward each frame in its own local space, at twice the normal speeds while
 * Space is held, and shares the current move speed through the static cubeSpeed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CubeMovementsMainMenu : MonoBehaviour {
    public float moveSpeed;
    public float fallDownSpeed;

    public float currentMoveSpeed = 10;
    public float currentFallDownSpeed = 5;
    private float verticalInput;
    private float horizontalInput;
    private Vector3 tempTransform;

    public static float cubeSpeed;
    public static int cubeScore;

    private bool doubleSpeed;
    public int metersCounter;

    public float changePosTime;
    public float changePosTimeLimit;

    // Use this for initialization
    void Start () {
        // The working speeds start from the current* base values; Update sets them again from
        // these same bases every frame.
        fallDownSpeed = currentFallDownSpeed;
        moveSpeed = currentMoveSpeed;
        cubeSpeed = moveSpeed;
        // The cast drops the fraction toward zero, so z 12.7 gives 12 and z -3.4 gives -3.
        metersCounter = (int)this.transform.position.z;
    }

    void LateUpdate ()
    {

    }
	
	// Update is called once per frame
	void Update () {
        // Ci muoviamo nella direzione stabilita
        if (Input.GetKey(KeyCode.Space))
        {
            // Doubling comes from the base values, not from the last frame's speed, so holding
            // Space does not keep adding up; base 10 gives 20.
            fallDownSpeed = currentFallDownSpeed * 2;
            moveSpeed = currentMoveSpeed * 2;
            doubleSpeed = true;
        }
        else
        {
            fallDownSpeed = currentFallDownSpeed;
            moveSpeed = currentMoveSpeed;
            doubleSpeed = false;
        }
        // Set every frame so other code reading the static value sees whether Space is doubling
        // the speed.
        cubeSpeed = moveSpeed;
        // x and y are scaled by the input fields and moveSpeed, while z uses fallDownSpeed; all
        // three are scaled by deltaTime, so the speeds are units per second.
        transform.Translate(horizontalInput * moveSpeed * Time.deltaTime, verticalInput * moveSpeed * Time.deltaTime,
                                                                           fallDownSpeed * Time.deltaTime);
    }
}
