/*
 * Plays the child animator's Close state, then destroys the portal two seconds later.
 */
using UnityEngine;

public class Portal : MonoBehaviour
{
    Animator anim;

	void Start ()
	{
		anim = GetComponentInChildren<Animator>();
	}

    public void Close() 
    {
        anim.Play("Close");
        Destroy(gameObject, 2);
    }
}
