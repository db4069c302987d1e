/*
 * Plays the attached audio source each time this object's collider starts touching another.
 */
using UnityEngine;

[System.Serializable]
public class AudioPlayer : MonoBehaviour
{
    public AudioPlayer ()
	{
	}
    public virtual void OnCollisionEnter(Collision collision)
	{
	this.audio.Play();
	}
    public virtual void Main()
	{
	}
}
