/*
 * Turns horizontal input into velocity for MovingCharacter, but only while the player's main
 * animator layer is in Idle or Walk; other states give zero movement.
 */
using UnityEngine;

public class ControlledCharacter : MovingCharacter {
    private const float MOVEMENT_TOLERANCE = 0.001f;

    public float maxSpeed = 7;

    protected override Vector2 ComputeVelocity() {
        Vector2 move = Vector2.zero;

        AnimatorStateInfo animatorStateInfo = animator.GetCurrentAnimatorStateInfo(
            animator.GetLayerIndex(AnimatorParameters.PLAYER_MAIN_LAYER));

        if (animatorStateInfo.IsName(AnimatorParameters.IDLE_STATE) || animatorStateInfo.IsName(AnimatorParameters.WALK_STATE))
        {
            move.x = Input.GetAxis(Axis.HORIZONTAL) * maxSpeed;

            if (System.Math.Abs(move.x) > MOVEMENT_TOLERANCE)
            {
                // Tiny values keep the last facing, so releasing input doesn't flip the sprite.
                // Example: axis -0.5 gives -3.5, flipX true and VelocityX 3.5.
                spriteRenderer.flipX = move.x < 0;
            }

            animator.SetFloat(AnimatorParameters.VELOCITY_X, Mathf.Abs(move.x));
        }

        return move;
    }
}
