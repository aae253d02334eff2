/*
 * Supplies the per-frame target velocity that the MovingCharacter base class requests through
 * ComputeVelocity, reading the horizontal axis and the Jump button. Jumps are applied by writing
 * straight into the inherited velocity.y. The method also sets sprite facing and animator
 * parameters; grounded, velocity and SHELL_RADIUS come from the base class.
 */
using UnityEngine;

/**
 * Controls the platforming character. 
 */
public class PlayerPlatformerController : MovingCharacter
{
    public float maxSpeed = 7;
    public float jumpTakeOffSpeed = 7;

    private SpriteRenderer spriteRenderer;
    private Animator animator;


    private void Awake()
    {
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        animator = GetComponentInChildren<Animator>();
    }

    protected override Vector2 ComputeVelocity()
    {
        Vector2 move = Vector2.zero;

        move.x = Input.GetAxis(Axis.HORIZONTAL);

        // Jumping is handled here
        if (Input.GetButtonDown("Jump") && grounded) 
        {
            velocity.y = jumpTakeOffSpeed;
        } else if (Input.GetButtonUp("Jump") && velocity.y > 0) 
        {
            // Releasing Jump while still rising halves upward speed for a shorter hop, so 6
            // becomes 3.
            velocity.y = velocity.y * 0.5f;
        }

        // Direction updates should be handled here, rather than other places
		if (move.x > SHELL_RADIUS) 
        {
            if (spriteRenderer.flipX) 
            {
                spriteRenderer.flipX = false;
            }
		} 
        else if (move.x < -SHELL_RADIUS)
        {
            if (!spriteRenderer.flipX) 
            {
                spriteRenderer.flipX = true;    
            }
        }

        // Animation updates done here
        animator.SetBool("grounded", grounded);
        // Dividing by maxSpeed normalises the value, so moving at 7 units per second gives 1.
        animator.SetFloat("velocityX", Mathf.Abs(velocity.x) / maxSpeed);
        
        // The axis value is scaled to maxSpeed, so full input of 1 gives 7.
        return move * maxSpeed;
    }
}
