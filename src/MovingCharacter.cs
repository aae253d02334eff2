/*
 * Base movement for characters: each Update, a subclass supplies horizontal velocity and gravity
 * builds vertical velocity. The step is applied along the ground first, then vertically. Each part
 * is cast with the Rigidbody2D and shortened to stop a shell distance before the nearest hit, and
 * velocity is clipped against surfaces. The class also tracks whether a GarbageBin-tagged trigger
 * is being overlapped.
 */
using UnityEngine;

public abstract class MovingCharacter : MonoBehaviour {
    private const float MIN_MOVE_MAGNITUDE = 0.001f;
    protected const float SHELL_RADIUS = 0.01f;

    protected SpriteRenderer spriteRenderer;
    protected Animator animator;
    protected Vector2 groundNormal;
    protected bool grounded;

    protected Rigidbody2D rb2d;
    protected Vector2 velocity;

    protected readonly RaycastHit2D[] hitBuffer = new RaycastHit2D[16];
    protected ContactFilter2D contactFilter;

    public float minGroundNormalY = 0.65f;
    public float gravityModifier = 1;

    protected bool hasGarbageBinCollision = false;

    protected abstract Vector2 ComputeVelocity();

    public bool HasGarbageBinCollision() {
        return hasGarbageBinCollision;
    }

    protected void OnEnable() {
        rb2d = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        animator = GetComponentInChildren<Animator>();
    }

    protected void Start() {
        contactFilter.useTriggers = false;
        // Casts hit only the layers this object's layer collides with and ignore triggers, so
        // trigger zones never block movement.
        contactFilter.SetLayerMask(Physics2D.GetLayerCollisionMask(gameObject.layer));
        contactFilter.useLayerMask = true;
    }

    protected void Update() {
        Vector2 move = ComputeVelocity();

        velocity += gravityModifier * Physics2D.gravity * Time.deltaTime;
        // Horizontal velocity is replaced rather than accumulated, so none carries over between
        // frames.
        velocity.x = move.x;

        Vector2 deltaPosition = velocity * Time.deltaTime;
        // Direction along the ground: flat ground (0,1) gives (1,0). Before the first ground hit
        // the normal is zero, so horizontal steps are zero.
        Vector2 moveAlongGround = new Vector2(groundNormal.y, -groundNormal.x);

        Vector2 xMove = moveAlongGround * deltaPosition.x;
        Movement(xMove, false);

        // Cleared here so that only the vertical cast can set it this frame.
        grounded = false;
        Vector2 yMove = Vector2.up * deltaPosition.y;
        Movement(yMove, true);
    }

    private void Movement(Vector2 move, bool yMovement) {
        float distance = move.magnitude;

        if (distance > MIN_MOVE_MAGNITUDE)
        {
            // At most 16 hits are considered. Distance becomes the nearest hit minus SHELL_RADIUS:
            // a move of 0.5 with a hit at 0.3 gives 0.29.
            int count = rb2d.Cast(move, contactFilter, hitBuffer, distance + SHELL_RADIUS); 
            for (int i = 0; i < count; i++) {
                float modifiedDistance = calculateModifiedDistance(hitBuffer[i], yMovement);
                distance = modifiedDistance < distance ? modifiedDistance : distance;
            }
        }
        rb2d.position = rb2d.position + move.normalized * distance;
    }

    private float calculateModifiedDistance(RaycastHit2D raycastHit, bool yMovement)
    {
        Vector2 currentNormal = raycastHit.normal;
        if (currentNormal.y > minGroundNormalY && yMovement)
        {
            grounded = true;
            groundNormal = currentNormal;
            // Zeroing x makes landing remove only vertical velocity, which keeps horizontal speed
            // on slopes.
            currentNormal.x = 0;
        }

        float projection = Vector2.Dot(velocity, currentNormal);
        if (projection < 0)
        {
            // Removes only the part of velocity moving into the surface: velocity (3,-5) against
            // normal (0,1) becomes (3,0).
            velocity = velocity - projection * currentNormal;
        }

        return raycastHit.distance - SHELL_RADIUS;
    }

    protected void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals(Tags.GARBAGE_BIN))
        {
           hasGarbageBinCollision = true;
        }
    }

    protected void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals(Tags.GARBAGE_BIN))
        {
            hasGarbageBinCollision = false;
        }
    }
}
