/*
 * On hitting an object tagged "Hand", adds a new fixed joint to that object's rigidbody, which
 * breaks once the force exceeds phorce or the torque exceeds toorque.
 */
using UnityEngine;

[System.Serializable]
public class Sticky : MonoBehaviour
{
    public float phorce;
    public float toorque;
    public Sticky ()
	{
	phorce = 10.0F;
	toorque = 10.0F;
	}
    public virtual void OnCollisionEnter(Collision c)
	{
	if(c.gameObject.tag == "Hand")	{
var fj = (FixedJoint) gameObject.AddComponent(typeof(FixedJoint));
fj.connectedBody = c.rigidbody;
fj.breakForce = phorce;
fj.breakTorque = toorque;
	}
	}
    public virtual void Main()
	{
	}
}
