/*
 * Swings a hinge joint toward pressedPosition while the l key is held and back to restPosition
 * otherwise, using the spring strength and damper set here.
 */
using UnityEngine;

[System.Serializable]
public class LittleFingerFlipper : MonoBehaviour
{
    public float restPosition;
    public float pressedPosition;
    public float flipperStrength;
    public float flipperDamper;
    public LittleFingerFlipper ()
	{
	pressedPosition = -45.0F;
	flipperStrength = 10.0F;
	flipperDamper = 1.0F;
	}
    public virtual void Awake()
	{
	this.GetComponent(typeof(HingeJoint));
	}
    public virtual void Update()
	{
	// JointSpring is a struct, so edits to this copy take effect only once assigned back to the
	// joint.
	JointSpring spring = hingeJoint.spring;
	spring.spring = flipperStrength;
	spring.damper = flipperDamper;
	if(Input.GetKey("l"))
	{
	spring.targetPosition = pressedPosition;
	hingeJoint.spring = spring;
	}
	else
	{
	spring.targetPosition = restPosition;
	hingeJoint.spring = spring;
	}
	}
    public virtual void Main()
	{
	}
}
