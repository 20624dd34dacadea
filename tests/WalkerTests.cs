/*
 * Exercises enemy and civilian movement scripts inside a started level 1 from Stage.Level. Each
 * actor is built through Stage.Spawn, so all its fields are set before Awake runs. Actors are
 * Walker objects with an Animator and a NavMeshAgent, and their waypoints come from Points. Each
 * test advances simulated time with EngineHost.Run and checks positions within small tolerances,
 * animator parameters and the game-end flag. Several tests fire Stage.GoldenBullet to confirm that
 * animations return to speed 1 after slow motion ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Stage;

/// <summary>Patrols and scripted walkers.</summary>
public class WalkerTests
{
	/// <summary>
	/// Turns a flat list of x, z pairs into waypoint transforms named P0, P1 and so on. Points(0,
	/// 20, 5, 20) gives (0,0,20) and (5,0,20); an odd trailing value is dropped by the integer
	/// halving.
	/// </summary>
	static Transform[] Points(params float[] xz)
	{
		var points = new Transform[xz.Length / 2];
		for (int i = 0; i < points.Length; i++) points[i] = Point("P" + i, xz[2 * i], xz[2 * i + 1]).transform;
		return points;
	}

	[Fact]
	public void PatrolLoopsItsPointsWaitingAtEach()
	{
		Level();
		GameObject guard = null;
		Spawn(() =>
		{
			guard = Walker("Guard", "Enemy", 0, 0);
			var patrol = guard.AddComponent<move_bwn_points>();
			patrol.speed = 5;
			patrol.positions = Points(0, 20, 5, 20);
		});
		// After the spawn frame the guard already stands at the first point.
		Assert.True(Vector3.Distance(new Vector3(0, 0, 20), guard.transform.position) <= 0.2f);
		// The 5 units to the second point take 1 second at speed 5, and the extra 0.2 seconds is
		// slack.
		EngineHost.Run(1.2f);
		Assert.True(Vector3.Distance(new Vector3(5, 0, 20), guard.transform.position) <= 0.1f);
		// After another 3.2 seconds the guard is back at the first point with a zero Speed
		// parameter.
		EngineHost.Run(3.2f);
		Assert.True(Vector3.Distance(new Vector3(0, 0, 20), guard.transform.position) <= 0.1f);
		Assert.Equal(0f, Anim(guard).GetFloat("Speed"));
	}

	[Fact]
	public void ScriptedWalkerWaitsForTheOfficerAndEndsTheGameAtItsLastPoint()
	{
		Level();
		GameObject walker = null, officer = null, reinforcement = null;
		Spawn(() =>
		{
			walker = Walker("Walker", "Enemy", 0, 20);
			var w = walker.AddComponent<Enemy_Speaker_movetowords>();
			w.target_pts = Points(0, 22, 0, 24);
			// Zero invoke times send the walker on at once. Its first point waits for the officer,
			// and by the two-second check the reinforcement held in enemy_obj is expected to be
			// active.
			w.invoke_time = new float[] { 0, 0 };
			w.giving_protocol = true;
			w.wait_for_officer = new[] { true, false };
			w.game_ending_power = Enemy_Speaker_movetowords.can_game_end.yes;
			reinforcement = Build.Obj("Reinforcement", null, null, false);
			w.enemy_obj = new[] { reinforcement, null };
			officer = Walker("Officer", "Enemy", 5, 20);
			var o = officer.AddComponent<Enemy_Speaker_movetowords>();
			o.target_pts = Points(5, 21, 5, 24, 5, 25);
			// The officer pauses 1 second at its first point.
			o.invoke_time = new float[] { 1, 0, 0 };
			o.having_protocol = true;
			o.is_commander = true;
			o.game_ending_power = Enemy_Speaker_movetowords.can_game_end.no;
		});
		// Two seconds in, the reinforcement is active, the walker is held at its first point and
		// the game has not ended.
		EngineHost.Run(2);
		Assert.True(reinforcement.activeInHierarchy);
		Assert.True(Vector3.Distance(new Vector3(0, 0, 22), walker.transform.position) <= 0.21f);
		Assert.False(Ended);
		GoldenBullet();
		Assert.Equal(1f, Anim(walker).speed);
		// The walker is still held a second after slow motion. Only the walker has
		// game_ending_power set to yes, and the game has ended three seconds later.
		EngineHost.Run(1);
		Assert.True(Vector3.Distance(new Vector3(0, 0, 22), walker.transform.position) <= 0.21f);
		EngineHost.Run(3);
		Assert.True(Ended);
	}

	[Fact]
	public void CommanderTalksAndOthersClapAtTheEnd()
	{
		Level();
		GameObject commander = null, speaker = null;
		Spawn(() =>
		{
			commander = Walker("Commander", "Enemy", 0, 20);
			var c = commander.AddComponent<Enemy_Speaker_movetowords>();
			c.target_pts = Points(0, 21, 0, 40);
			c.invoke_time = new float[] { 10, 0 };
			c.is_commander = true;
			c.game_ending_power = Enemy_Speaker_movetowords.can_game_end.no;
			speaker = Walker("Speaker", "Enemy", 5, 20);
			var s = speaker.AddComponent<Enemy_Speaker_movetowords>();
			s.target_pts = Points(5, 21);
			s.invoke_time = new float[] { 0 };
			s.game_ending_power = Enemy_Speaker_movetowords.can_game_end.no;
		});
		// The commander looks around within 1 second and is talking by 2.5 seconds. The speaker
		// claps by 14.5 seconds and has stopped 3.1 seconds later.
		EngineHost.Run(1);
		Assert.True(Anim(commander).GetBool("LookAround"));
		EngineHost.Run(1.5f);
		Assert.True(Anim(commander).GetBool("Talking"));
		EngineHost.Run(12);
		Assert.True(Anim(speaker).GetBool("Clap"));
		EngineHost.Run(3.1f);
		Assert.False(Anim(speaker).GetBool("Clap"));
	}

	[Fact]
	public void BlindBirthStartsAtTheStartPointOrGoesWithoutOne()
	{
		Level();
		GameObject born = null, orphan = null;
		Spawn(() =>
		{
			// With both a start_point and an end_point tagged, the blind-born enemy ends up at z
			// 25 or beyond, and its EnemyController receives two hide positions.
			Point("Start", 7, 25).tag = "start_point";
			Point("End", 7, 26).tag = "end_point";
			born = Walker("Born", "Enemy", 0, 0);
			born.AddComponent<EnemyController>();
			var b = born.AddComponent<Enemy_Speaker_movetowords>();
			b.is_blind_birth = true;
		});
		Assert.True(born.transform.position.z >= 25);
		Assert.Equal(2, born.GetComponent<EnemyController>().targetHidePositions.Length);
		// With no start_point left, the blind-born enemy is destroyed, which Unity's overloaded
		// bool conversion reports as false.
		foreach (GameObject p in GameObject.FindGameObjectsWithTag("start_point")) p.tag = "Untagged";
		Spawn(() =>
		{
			orphan = Walker("Orphan", "Enemy", 0, 0);
			orphan.AddComponent<Enemy_Speaker_movetowords>().is_blind_birth = true;
		});
		Assert.False(orphan);
	}

	/// <summary>
	/// Attaches a knife attacker with a zero invoke time for each point and game_ending_power set
	/// to no unless a test changes it.
	/// </summary>
	static KnifeAtcker Attacker(GameObject go, GameObject victim, params Transform[] points)
	{
		var k = go.AddComponent<KnifeAtcker>();
		k.target_pts = points;
		k.invoke_time = new float[points.Length];
		k.knife_victim = victim;
		k.game_ending_power = KnifeAtcker.can_game_end.no;
		return k;
	}

	[Fact]
	public void KnifePistolLeverAndBombEndings()
	{
		Level();
		GameObject knifer = null, gunman = null, puller = null, bomber = null, victim = Play.Find("Soldier_1"), lever = null;
		Spawn(() =>
		{
			knifer = Walker("Knifer", "Enemy", 0, 20);
			Attacker(knifer, victim, Points(0, 21, 0, 22)).knife = Build.Obj("Knife", knifer, null, false);
			gunman = Walker("Gunman", "Enemy", 10, 20);
			Attacker(gunman, victim, Points(10, 21)).pistol = Build.Obj("Pistol", gunman, null, false);
			gunman.AddComponent<Enemy_Shoot_After_Run>().hide_pts = Point("Hide", 10, 26).transform;
			puller = Walker("Puller", "Enemy", 20, 20);
			var p = Attacker(puller, null, Points(20, 21));
			p.lever_puller = true;
			lever = Build.Obj("Lever");
			lever.AddComponent<Animation>();
			lever.AddComponent<Lever_Anim>();
			p.lever = lever;
		});
		// The timeline is checked at 2.5, 4, 7 and 13.5 seconds. First the knife shows and strikes
		// and the lever animation plays. Then the pistol shows and the victim is dead, then the
		// gunman runs, and finally the game has ended.
		EngineHost.Run(2.5f);
		Assert.True(Play.Shown("Knifer/Knife"));
		Assert.True(Anim(knifer).GetBool("KnifeHit"));
		Assert.True(Anim(puller).GetBool("isLeverPull"));
		Assert.Equal("lever_pull_down", lever.GetComponent<Animation>().playing);
		EngineHost.Run(1.5f);
		Assert.True(Play.Shown("Gunman/Pistol"));
		Assert.False(victim.GetComponent<Enemy_Damage>().is_ALive);
		EngineHost.Run(3);
		Assert.True(Anim(gunman).GetBool("Run"));
		EngineHost.Run(6.5f);
		Assert.True(Ended);

		// A second Level call starts a fresh level for the bomber, whose game_ending_power is yes.
		// Two seconds after slow motion, the game has ended and Soldier_2 is dead.
		Level();
		Spawn(() =>
		{
			bomber = Walker("Bomber", "Enemy", 0, 20);
			var b = Attacker(bomber, null, Points(0, 21));
			b.bomb_effect = EngineHost.FindAsset("Effects/Blood");
			b.game_ending_power = KnifeAtcker.can_game_end.yes;
			var s = bomber.AddComponent<player_shooter_script>();
			s.bomb_effect = b.bomb_effect;
		});
		GoldenBullet();
		Assert.Equal(1f, Anim(bomber).speed);
		EngineHost.Run(2);
		Assert.True(Ended);
		Assert.False(Play.Find("Soldier_2").GetComponent<Enemy_Damage>().is_ALive);
	}

	[Fact]
	public void CivilianWalksTheProtocolPointsAtTheirSpeed()
	{
		Level();
		GameObject civilian = null;
		GameObject[] points = new GameObject[5];
		Spawn(() =>
		{
			for (int i = 0; i < 5; i++)
			{
				// Each slot has its own spot two units further along z and a mover at speed 2,
				// which the slot's properties are expected to report as speed_value.
				points[i] = Point("Slot" + i, i, 30);
				var props = points[i].AddComponent<Enemy_Properties>();
				points[i].AddComponent<move_towards_not_lookat>().speed = 2;
				props.child = Point("Spot" + i, i, 32);
				props.current_destination_value = new Vector3(i, 0, 32);
			}
			civilian = Walker("Civilian", "Enemy", 2, 28);
			civilian.AddComponent<Civilision_move_in_Protocol>().target_pts = points;
		});
		Assert.Equal(2, points[1].GetComponent<Enemy_Properties>().speed_value);
		EngineHost.Run(0.6f);
		// The civilian's agent runs at 3.5 after 0.6 seconds. After slow motion it ends at slot
		// 2's spot, (2, 0, 32).
		Assert.Equal(3.5f, civilian.GetComponent<NavMeshAgent>().speed, 3);
		GoldenBullet();
		Assert.Equal(1f, Anim(civilian).speed);
		EngineHost.Run(2);
		Assert.True(Vector3.Distance(new Vector3(2, 0, 32), civilian.transform.position) <= 0.11f);
	}

	[Fact]
	public void IdleAnimatedEnemyRunsThenFinishesItsVictimsAndFollowerTrails()
	{
		Level();
		GameObject idler = null, follower = null, leader = null;
		Spawn(() =>
		{
			idler = Walker("Idler", "Enemy", 0, 20);
			var i = idler.AddComponent<Enemy_idle_animation>();
			i.target = Point("Spot", 0, 22).transform;
			i.targets = new Transform[0];
			i.enemy1 = Play.Find("Soldier_1");
			leader = Point("Leader", 10, 0);
			follower = Point("Follower", 0, 0);
			var f = follower.AddComponent<Follow_Positions>();
			f.target = leader.transform;
			f.positionDamping = 3;
		});
		// The player_Shooter message sets the idle enemy going. Four seconds later its agent is
		// off but Soldier_1 is still alive; after four more seconds Soldier_1 is dead.
		idler.SendMessage("player_Shooter");
		EngineHost.Run(4);
		Assert.False(idler.GetComponent<NavMeshAgent>().enabled);
		Assert.True(Play.Find("Soldier_1").GetComponent<Enemy_Damage>().is_ALive);
		// With damping 3, the follower reaches the leader's x of 10, to three decimal places,
		// within four seconds.
		Assert.Equal(10f, follower.transform.position.x, 3);
		EngineHost.Run(4);
		Assert.False(Play.Find("Soldier_1").GetComponent<Enemy_Damage>().is_ALive);
	}
}
