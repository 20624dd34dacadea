/*
 * Walks a navmesh agent to a destination. On arrival, after half a second, it spawns a blast
 * effect, sends a hit of 10 to other enemies and to active soldiers, and ends the game.
 */
using UnityEngine;

public class sucide_bomber:MonoBehaviour{
	private NavMeshAgent agent;
	private Animator anim;
	public Transform destination;
	public float speed=0.25f;
	private Vector3 target_pos=Vector3.zero;
	public GameObject bomb_effect;
	private void  Start (){
		if (agent==null)
		{
			agent=GetComponent<NavMeshAgent>();
		}
		if (anim==null)
		{                
			anim=GetComponent<Animator>();
			anim.SetFloat("Speed",0.2f);
		}
		// The destination is read once, so later moves of that transform are not followed.
		target_pos=destination.position;
		agent.SetDestination(target_pos);
		agent.speed=speed;
	}
	private void Update (){
		// While the golden bullet flag is set, this slows the animation and halts the agent every
		// frame. It returns before the arrival check, so no explosion can start then. Afterwards
		// the animation and a halted agent get their normal speeds back.
		if(golden_bullet_mover.is_golden_bullet)
		{
			if(anim!=null)
			{
				anim.speed=0.2f;
			}
			if(agent!=null)
			{
				agent.speed=0.0f;
			}
			return;
		}
		if(anim!=null)
		{
			anim.speed=1.0f;
		}
		// Restores the base speed, so a boost from player_Shooter made before a halt is not kept.
		if(agent.speed==0.0f)
		{
			agent.speed=speed;
		}


		// A destination exactly at the world origin is treated as no target, so the arrival check
		// never runs.
		if (target_pos==Vector3.zero)
		{
			return;
		}
		float dis=Vector3.Distance(transform.position,target_pos);
		// ResetPath clears hasPath, so this block runs once per path and schedules a single
		// make_an_attack.
		if (dis<0.2f && agent.hasPath)
		{
			agent.ResetPath();
			agent.Stop(true);
			if(anim!=null)
			{
				anim.SetFloat("Speed",0.0f);
				if(anim.GetBool("Run"))
				{
					anim.SetBool("Run",false);
				}
			}
			Invoke("make_an_attack",0.5f);
			print(this.gameObject.transform.root.gameObject.name);
		}
	}
	
	/// <summary>
	/// Each call adds 0.3 to the agent speed and switches to the run animation.
	/// </summary>
	public void player_Shooter()
	{
		agent.speed+=0.3f;
		if(anim!=null)
		{
			anim.SetBool("Run",true);
		}
	}
	
	/// <summary>
	/// Skips itself and any enemy named "RayAlert", then tells the object tagged "game_status" to
	/// end the game.
	/// </summary>
	public void make_an_attack()
	{
		anim.SetBool("Die",true);
		GameObject[] soldiers=GameObject.FindGameObjectsWithTag("soldier");
		GameObject[] enemies=GameObject.FindGameObjectsWithTag("Enemy");
		Instantiate(bomb_effect, transform.position, Quaternion.identity);
		foreach(GameObject enemy in enemies)
		{
			if(enemy.name!="RayAlert" && enemy!=this.gameObject)
			{
				enemy.SendMessage("hit",10);
			}
		}
		foreach(GameObject soldier in soldiers)
		{
			if(soldier.activeInHierarchy && soldier!=this.gameObject)
			{
				soldier.SendMessage("hit",10,SendMessageOptions.DontRequireReceiver);
			}
		}	
		anim.SetBool("Die",true);
		GameObject game_status=GameObject.FindGameObjectWithTag("game_status");
		game_status.SendMessage("game_end");
	}
}
