/*
 * Moves an object rightward each frame under gravity and bounces it off a floor height up to four
 * times, playing its sound on each bounce. Each bounce is lower than the last. After the last
 * bounce it slides along the floor, and it is destroyed once past the right edge that PublicData
 * stores.
 */
using UnityEngine;

public class JumpBall : MonoBehaviour
{
    private bool isDie;

    public float gravity = 4;
    private float verticalSpeed;

    private float jumpHeight = 1.4f;

    public float horizontalSpeed = 2;

    private AudioSource sound;

    private int jumpCount = 4;

    // Use this for initialization
    void Start()
    {
        // Integer Random.Range excludes the maximum, so the starting height falls between 0.80 and
        // 1.59.
        jumpHeight = Random.Range(80, 160 )/ 100f;
        sound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!isDie) {
            ApplyGravity();
            transform.Translate(horizontalSpeed * Time.deltaTime, verticalSpeed * Time.deltaTime, 0);
            if (transform.position.x > PublicData.rightEdge + 0.3f) {
                Destroy(this.gameObject);
            }
        }

    }

    void ApplyGravity() {
        if (transform.position.y > -0.608f)
        {
            verticalSpeed -= gravity * Time.deltaTime;
        }
        else if (jumpCount > 0 && verticalSpeed < 0)
        {
            sound.Play();
            // Each bounce keeps 70% of the previous height, so a start of 1.0 gives 0.7, then
            // 0.49.
            jumpHeight = jumpHeight * 0.7f;
            verticalSpeed = CalculateJumpVerticalSpeed(jumpHeight);
            jumpCount--;
        }
        else if (jumpCount == 0) {
            verticalSpeed = 0;
            
        }
    }

    float CalculateJumpVerticalSpeed(float targetJumpHeight)
    {
        // Uses v² = 2gh, so a height of 0.7 with gravity 4 gives sqrt(5.6), about 2.37, upward.
        return Mathf.Sqrt(2 * targetJumpHeight * gravity);
    }
   
}
