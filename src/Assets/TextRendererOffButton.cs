/*
 * A left click hides tMeshRenderer while RenderMesh is true and shows it while RenderMesh is
 * false. Once the game is paused (timeScale 0) with RenderMesh false, it shows the renderer and
 * changes the attached TextMesh to a reload prompt.
 */
using UnityEngine;

[System.Serializable]
public class TextRendererOffButton : MonoBehaviour
{
    public MeshRenderer tMeshRenderer;
    public bool RenderMesh;
    private TextMesh textMesh;
    public TextRendererOffButton ()
	{
	RenderMesh = true;
	}
    public virtual void Start()
	{
	textMesh = (TextMesh) this.GetComponent(typeof(TextMesh));
	}
    public virtual void Update()
	{
	if(Input.GetMouseButtonDown(0))	{
if(RenderMesh)	{
	tMeshRenderer.enabled = false;
}
if(!RenderMesh)	{
	tMeshRenderer.enabled = true;
}
	}
	if(Time.timeScale == 0 && !RenderMesh)	{
	tMeshRenderer.enabled = true;
	textMesh.text = "hit b to reload";
	}
	}
    public virtual void Main()
	{
	}
}
