/*
 * Pressing b logs the key press and then reloads the level that is currently loaded.
 */
using UnityEngine;

[System.Serializable]
public class Reload : MonoBehaviour
{
    public Reload ()
	{
	}
    public virtual void Update()
	{
	if(Input.GetKeyDown("b"))	{
Debug.Log("b button pressed");
Application.LoadLevel(Application.loadedLevel);
	}
	}
    public virtual void Main()
	{
	}
}
