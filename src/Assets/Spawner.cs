/*
 * Each press of space spawns one randomly chosen prefab from eatThing at this object's position
 * and rotation.
 */
using UnityEngine;

[System.Serializable]
public class Spawner : MonoBehaviour
{
    public GameObject[] eatThing;
    public int changeThing;
    public Spawner ()
	{
	}
    public virtual void onChangeThing()
	{
	// The integer overload of Range excludes its upper bound, so the index always stays below
	// Length.
	var prefabIndex = Random.Range(0, eatThing.Length);
	Instantiate(eatThing[prefabIndex], this.transform.position, this.transform.rotation);
	}
    public virtual void Update()
	{
	if(Input.GetKeyDown("space"))	{
onChangeThing();
	}
	}
    public virtual void Main()
	{
	}
}
