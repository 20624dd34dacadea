/*
 * Handles one destruction, triggered by a hit message; later hits are ignored. The first hit
 * counts a kill if this object is tagged soldier, spawns an explosion at the first position and
 * sends hit with 10 to other Enemy and soldier objects. It then hides the renderer and schedules
 * three more explosions at the following positions.
 */
using UnityEngine;

public class hit_the_explosion : MonoBehaviour {
	
	private bool is_destroyed;
	public GameObject explosion_prefab;
	/// <summary>
	/// Needs at least four entries: one for the first blast and one for each blast_again call.
	/// </summary>
	public Transform[] positions;
	
	private int blast_no;
	// Use this for initialization
	void Start () {
		is_destroyed = false;
	}
	
	// Update is called once per frame
	void Update () {
		

	
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		

	}
	
	public void hit(int part_no)
	{
		if(!is_destroyed)
		{
			
			is_destroyed = true;
			if(gameObject.CompareTag("soldier"))
			{
				game_status.enemy_killed ++;
			}
			Instantiate(explosion_prefab, positions[blast_no].position ,Quaternion.identity);
			blast_no ++;
			GameObject[]soldier_list = GameObject.FindGameObjectsWithTag("soldier");
			GameObject[] enemy_list = GameObject.FindGameObjectsWithTag("Enemy");
			
			foreach (GameObject  obj in enemy_list)
			{
				// Skips itself and any Enemy object named RayAlert, and no DontRequireReceiver
				// option is given here.
				if(obj.name != "RayAlert" && obj != gameObject)
				{
					obj.SendMessage("hit",10);
				}
			}
			foreach (GameObject  obj in soldier_list)
			{
				// Inactive soldiers are skipped, and soldiers without a hit method are passed over
				// silently.
				if(obj.activeInHierarchy &&obj != gameObject)
				{
					obj.SendMessage("hit",10,SendMessageOptions.DontRequireReceiver);
				}
			}
			renderer.enabled = false;
			
			// Follow-up blasts come at 0.25, 0.75 and 1 second, and each uses the next entry of
			// positions.
			Invoke("blast_again",0.25f);
			Invoke("blast_again",0.75f);
			Invoke("blast_again",1f);

		}
	}
	public void player_Shooter()
	{
	}
	public void blast_again()
	{
		Instantiate(explosion_prefab, positions[blast_no].position ,Quaternion.identity);
		blast_no ++;
	}
	
	
	
}
