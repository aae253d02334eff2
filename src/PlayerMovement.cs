/*
 * Drives horizontal player movement from the horizontal input axis each frame while moveOn is set.
 * It writes only the x velocity of the Rigidbody2D and leaves y to physics. Any nonzero input
 * plays the walk animation and sets facing. No input stops x motion and, after a short idle time,
 * plays the idle animation.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public bool moveOn;
    public float speed = 8f;
    private Animator animator;
    private SpriteRenderer spriteRenderer;
    private Rigidbody2D rigidBody;
    private float timeSpentIdle;

    void Start()
    {
        animator = GetComponentInChildren<Animator>();
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        rigidBody = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (moveOn)
        {
            Move();
        }
    }

    void Move()
    {
        var moveDelta = Input.GetAxis(Axis.HORIZONTAL);

        // With a tolerance of 0, any nonzero axis value counts as movement.
        if (System.Math.Abs(moveDelta) > MOVEMENT_TOLERANCE)
        {
            timeSpentIdle = 0f;
            animator.Play(Animations.PLAYER_WALK);
            spriteRenderer.flipX = moveDelta > 0;
            rigidBody.velocity = new Vector2(moveDelta * speed, rigidBody.velocity.y);
        }
        else 
        { 
            rigidBody.velocity = new Vector2(0, rigidBody.velocity.y);
            timeSpentIdle += Time.deltaTime;
            // Idle time grows by each frame's duration. At 60 fps one frame adds about 0.0167,
            // already over 0.01, so the idle animation starts on the first still frame.
            if (timeSpentIdle > IDLE_ANIMATION_DELAY_TOLERANCE)
            {
                animator.Play(Animations.PLAYER_IDLE);
            }
        }
     
    }

    const float MOVEMENT_TOLERANCE = 0f;
    const float IDLE_ANIMATION_DELAY_TOLERANCE = 0.01f;

}
