/*
 * Keeps one randomly chosen object from all_objects active and destroys the rest. The integer
 * Random.Range excludes its upper bound, so the choice is always a valid index.
 */
using UnityEngine;

public class random_apperance : MonoBehaviour {

	public GameObject[] all_objects;
	
	void Awake () 
	{
		start_one();
	}
	
	public void start_one () {
		int random = Random.Range(0,all_objects.Length) ;
		int count=0;
		foreach(GameObject child in all_objects){
			if(count==random)
			{
				all_objects[count].SetActive(true);
			}
			else
			{
				Destroy(all_objects[count]);
			}
			count++;
		}
	}
}
