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
	var myPrefab = Random.Range(0, eatThing.Length);
	var thing = (GameObject) Instantiate(eatThing[myPrefab], this.transform.position, this.transform.rotation);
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
