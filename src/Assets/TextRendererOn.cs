/*
 * Each press of space logs the key press, then shows tMeshRenderer if RenderMesh is true and hides
 * it otherwise.
 */
using UnityEngine;

[System.Serializable]
public class TextRendererOn : MonoBehaviour
{
    public MeshRenderer tMeshRenderer;
    public bool RenderMesh;
    public TextRendererOn ()
	{
	}
    public virtual void Update()
	{
	if(Input.GetKeyDown("space"))	{
Debug.Log("Space Pressed");
if(RenderMesh)	{
	tMeshRenderer.enabled = true;
}
if(!RenderMesh)	{
	tMeshRenderer.enabled = false;
}
	}
	}
    public virtual void Main()
	{
	}
}
