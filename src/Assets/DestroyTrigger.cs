/*
 * Destroys any object tagged "Thing" that enters this trigger; objects with other tags are left
 * alone.
 */
using UnityEngine;

[System.Serializable]
public class DestroyTrigger : MonoBehaviour
{
    public DestroyTrigger ()
	{
	}
    public virtual void OnTriggerEnter(Collider other)
	{
	if(other.gameObject.tag == "Thing")	{
Destroy(other.gameObject);
	}
	}
    public virtual void Main()
	{
	}
}
