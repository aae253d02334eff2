/*
 * Moves a character horizontally toward a target, facing it every frame, once it is farther than
 * minFollowDistance. After coming closer than that distance, it waits at least minTimeIdle before
 * following again. A null target gives zero velocity, which PlayerManager.StopMovement relies on.
 */
using UnityEngine;

public class FollowingCharacter : MovingCharacter {
    private const float SPEED_MODIFIER_TOLERANCE = 0.001f;
    private const float DISTANCE_SPEED_TIME = 0.02f;

    public Transform target;
    
    public float maxSpeed = 7;
    public float distanceSpeedModifier = 5;
    public float minFollowDistance = 4;
    public float minTimeIdle = 0.5f;

    /// <summary>
    /// Counts up every frame and resets only while the target is closer than minFollowDistance.
    /// </summary>
    private float timeSpentIdle = 0;

    protected override Vector2 ComputeVelocity() {
        if (target == null)
        {
            animator.SetFloat(AnimatorParameters.VELOCITY_X, 0);
            return Vector2.zero;
        }

        Vector2 move = Vector2.zero;

        timeSpentIdle += Time.deltaTime;

        Vector2 position = transform.position;
        Vector2 targetPosition = target.position;

        spriteRenderer.flipX = targetPosition.x < position.x;

        float distance = Vector2.Distance(position, targetPosition);

        if (timeSpentIdle > minTimeIdle && distance > minFollowDistance)
        {
            move.x = CalculateHorizontalMovement(position, targetPosition, distance);
        }
        else if (distance < minFollowDistance)
        {
            // Holding this at zero keeps the character still for minTimeIdle after the target
            // moves away again.
            timeSpentIdle = 0;
        }

        animator.SetFloat(AnimatorParameters.VELOCITY_X, Mathf.Abs(move.x));
        return move;
    }

    private float CalculateHorizontalMovement(
        Vector2 position,
        Vector2 targetPosition,
        float distance)
    {
        // At distance 5 and modifier 5, the factor 0.5 gives speed 3.5. A near-zero modifier uses
        // full maxSpeed.
        float distanceModified = System.Math.Abs(distanceSpeedModifier) < SPEED_MODIFIER_TOLERANCE 
            ? 1 : DISTANCE_SPEED_TIME * distance * distanceSpeedModifier;

        float speed = maxSpeed * distanceModified;

        // The factor isn't clamped, so distance 20 with modifier 5 gives factor 2 and speed 14.
        // Taking the normalized x means a target partly above or below gives less horizontal
        // speed.
        return (targetPosition - position).normalized.x * speed;
    }
}
