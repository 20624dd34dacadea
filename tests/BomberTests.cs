/*
 * Covers enemies that blow up or end the level: suicide, remote and humvee bombers, a runner with
 * a target, an explosive prop, a rocket-firing chopper hitter, helicopter and parachute waypoint
 * movers, a hostage killer and a runner that shoots after running. Each case builds a fresh level
 * and sometimes calls GoldenBullet() first. It then advances engine time in steps and checks
 * Ended, deaths through Dead, and animator flags. Blast gives every script the same "Explosion"
 * prefab, so Blasts can count spawned explosions by their clone name.
 */
using UnityEngine;
using Xunit;
using static Stage;

/// <summary>Bombers, air and special enemies.</summary>
public class BomberTests
{
	/// <summary>
	/// The asset is looked up first and registered only when missing, so every test in a run reuses
	/// one prefab named "Explosion".
	/// </summary>
	static GameObject Blast { get { return EngineHost.FindAsset("Effects/Explosion") ?? EngineHost.RegisterAsset("Effects/Explosion", () => Build.Obj("Explosion")); } }
	/// <summary>
	/// Instantiated copies get the "(Clone)" suffix, so this counts spawned explosions rather than
	/// the prefab itself.
	/// </summary>
	static int Blasts() { return System.Linq.Enumerable.Count(EngineHost.Objects, g => g.name == "Explosion(Clone)"); }
	/// <summary>
	/// Dead reads the is_ALive flag on the named object's Enemy_Damage.
	/// </summary>
	static bool Dead(string name) { return !Play.Find(name).GetComponent<Enemy_Damage>().is_ALive; }

	[Fact]
	public void SuicideBomberReachesItsEndAndHitsEveryone()
	{
		Level();
		GameObject bomber = null;
		Spawn(() =>
		{
			bomber = Walker("Bomber", "Enemy", 0, 20);
			var b = bomber.AddComponent<sucide_bomber>();
			b.destination = Point("Gate", 0, 21).transform;
			b.bomb_effect = Blast;
		});
		GoldenBullet();
		// Before it notices the player, the bomber moves at 0.25.
		Assert.Equal(0.25f, bomber.GetComponent<NavMeshAgent>().speed);
		// player_Shooter makes the bomber run. The gate is 1 unit away, and the level must not
		// have ended at 1.5 s but must have ended by 3 s, with both soldiers dead.
		bomber.SendMessage("player_Shooter");
		Assert.True(Anim(bomber).GetBool("Run"));
		EngineHost.Run(1.5f);
		Assert.False(Ended);
		EngineHost.Run(1.5f);
		Assert.True(Ended);
		Assert.True(Dead("Soldier_1") && Dead("Soldier_2"));
		Assert.True(Anim(bomber).GetBool("Die"));
	}

	[Fact]
	public void RemoteAndHumveeBombersWaitAtPointsThenBlowUp()
	{
		Level();
		GameObject remote = null, heli = null, guard = null;
		Spawn(() =>
		{
			remote = Walker("Remote", "Enemy", 0, 20);
			var r = remote.AddComponent<enemy_remote_bomber>();
			// There are two stop points and one wait time of 2 s, so the bomber is expected to
			// look around at the first stop while the heli is still shown.
			r.target_pts = new[] { Point("R1", 0, 20.5f).transform, Point("R2", 0, 21).transform };
			r.invoke_time = new float[] { 2 };
			r.new_prefab = Blast;
			heli = Point("Heli", 3, 30);
			r.heli = heli.transform;
			// Setting game_ending_power to no lets the blast kill the "Enemy"-tagged guard without
			// ending the level.
			r.game_ending_power = enemy_remote_bomber.can_game_end.no;
			r.is_enemy_die_with_bomb = true;
			guard = Level.Soldier("Guard", new Vector3(5, 0, 20));
			guard.tag = "Enemy";
		});
		GoldenBullet();
		Assert.Equal(1f, Anim(remote).speed);
		EngineHost.Run(1);
		Assert.True(Anim(remote).GetBool("LookAround"));
		Assert.True(heli.activeInHierarchy);
		// By 4 s the wait is over, the heli is hidden and the guard is dead.
		EngineHost.Run(3);
		Assert.False(heli.activeInHierarchy);
		Assert.False(guard.GetComponent<Enemy_Damage>().is_ALive);
		Assert.False(Ended);

		Level();
		GameObject humvee = null, idler = null;
		Spawn(() =>
		{
			humvee = Walker("Humvee", "Enemy", 0, 20);
			var h = humvee.AddComponent<humve_bomber>();
			h.target_pts = new[] { Point("H1", 0, 21).transform };
			h.new_prefab = Blast;
			h.heli = Point("Truck", 0, 21).transform;
			idler = Level.Soldier("Idler", new Vector3(5, 0, 20));
			// Tagging the soldier "Enemy_idle" checks that the humvee blast also kills idle-tagged
			// soldiers. The level must end within 2 s.
			idler.tag = "Enemy_idle";
		});
		GoldenBullet();
		Assert.Equal(1f, Anim(humvee).speed);
		EngineHost.Run(2);
		Assert.True(Ended);
		Assert.False(idler.GetComponent<Enemy_Damage>().is_ALive);
	}

	[Fact]
	public void PlayerShooterRunsToItsTargetAndTheExplosivePropBlastsThreeMoreTimes()
	{
		Level();
		GameObject runner = null, barrel = null;
		Spawn(() =>
		{
			runner = Walker("Runner", "Enemy", 0, 20);
			var p = runner.AddComponent<player_shooter_script>();
			p.target = Point("Target", 0, 20.5f).transform;
			p.bomb_effect = Blast;
			barrel = Point("Barrel", 8, 20);
			barrel.tag = "soldier";
			barrel.AddComponent<Renderer>();
			var e = barrel.AddComponent<hit_the_explosion>();
			e.explosion_prefab = Blast;
			// There are four blast positions. The hit spawns one explosion at once, and 1.1 s
			// later there are four, so three more follow.
			e.positions = new[] { barrel.transform, barrel.transform, barrel.transform, barrel.transform };
		});
		barrel.SendMessage("hit", 1);
		Assert.False(barrel.GetComponent<Renderer>().enabled);
		// Hitting the soldier-tagged barrel is expected to count three kills and to kill
		// Soldier_1.
		Assert.Equal(3, game_status.enemy_killed);
		Assert.True(Dead("Soldier_1"));
		Assert.Equal(1, Blasts());
		EngineHost.Run(1.1f);
		Assert.Equal(4, Blasts());
		runner.SendMessage("player_Shooter");
		Assert.True(Anim(runner).GetBool("Run"));
		GoldenBullet();
		EngineHost.Run(2);
		Assert.True(Anim(runner).GetBool("Die"));
		Assert.True(Ended);
	}

	[Fact]
	public void ChopperHitterFiresItsRocketAndEndsTheLevel()
	{
		Level();
		GameObject hitter = null, heli = null;
		Spawn(() =>
		{
			hitter = Walker("RocketMan", "Enemy", 0, 20);
			var c = hitter.AddComponent<chopper_hitter>();
			c.target = Point("Spot", 0, 21).transform;
			c.chopper_lookAt = Point("Sky", 0, 40).transform;
			// With hit_time 1 the expected timeline is sitting by 1.2 s, shooting by 2.4 s, and
			// the heli hidden by 4.0 s without the level ending. The level ends by 5.5 s.
			c.hit_time = 1;
			// One Blast prefab serves as both the rocket and the bomb.
			c.rocket_prefab = c.bomb_prefeb = Blast;
			c.rocket_pos = hitter.transform;
			heli = Point("Chopper", 0, 40);
			c.heli = heli;
		});
		GoldenBullet();
		EngineHost.Run(1.2f);
		Assert.True(Anim(hitter).GetBool("Sitting"));
		EngineHost.Run(1.2f);
		Assert.True(Anim(hitter).GetBool("Shoot"));
		EngineHost.Run(1.6f);
		Assert.False(heli.activeInHierarchy);
		Assert.False(Ended);
		EngineHost.Run(1.5f);
		Assert.True(Ended);
	}

	[Fact]
	public void HelicopterAndParachuteFollowTheirWaypoints()
	{
		Level();
		GameObject heli = null, lander = null, troops = null, jumper = null, chute = null;
		Spawn(() =>
		{
			heli = Point("Heli", 0, 50);
			var h = heli.AddComponent<heli_waypoint_system>();
			h.heli_way_points = new[] { Point("W1", 2, 50).transform, Point("W2", 2, 52).transform };
			// At speed 4 the heli covers 2 units to W1 and 2 more to W2 in about 1 s, so by 1.2 s
			// it rests exactly on W2 at (2,0,52).
			h.speed = 4;
			lander = Point("Lander", 10, 50);
			var l = lander.AddComponent<heli_waypoint_system_landing>();
			l.heli_way_points = new[] { Point("L1", 10, 51).transform };
			l.speed = 4;
			troops = Build.Obj("Troops", null, null, false);
			// The troops start inactive. They are still hidden at 1.2 s and shown once 2.3 s have
			// passed.
			l.objects_enable = new[] { troops };
			jumper = Point("Jumper", 20, 50);
			jumper.tag = "Enemy";
			jumper.AddComponent<Animator>();
			var p = jumper.AddComponent<parachute_waypoint_system_landing>();
			p.parachute_way_points = new[] { Point("J1", 20, 51).transform, Point("J2", 20, 52).transform };
			p.speed = 4;
			chute = Build.Obj("Chute", jumper);
			p.parachute = chute;
			// The parachutist must land within 1.2 s, hide its chute, play Die_onEarth and kill
			// Soldier_1.
			p.victum = Play.Find("Soldier_1");
		});
		EngineHost.Run(1.2f);
		Assert.Equal(new Vector3(2, 0, 52), heli.transform.position);
		Assert.Equal(new Vector3(10, 0, 51), lander.transform.position);
		Assert.False(troops.activeInHierarchy);
		Assert.False(chute.activeInHierarchy);
		Assert.True(Anim(jumper).GetBool("Die_onEarth"));
		Assert.True(Dead("Soldier_1"));
		EngineHost.Run(1.1f);
		Assert.True(troops.activeInHierarchy);
		Assert.True(Ended);
	}

	[Fact]
	public void HostageKillerAndShootAfterRun()
	{
		Level();
		GameObject killer = null;
		Spawn(() =>
		{
			killer = Point("Killer", 0, 20);
			killer.AddComponent<Animator>();
			killer.AddComponent<killer_Hostage_shoot>().victum = Play.Find("Soldier_1");
		});
		// The hostage killer waits. Soldier_1 is still alive at 14.5 s and dead by 15.5 s, and the
		// level ends 2.1 s later.
		EngineHost.Run(14.5f);
		Assert.False(Dead("Soldier_1"));
		EngineHost.Run(1);
		Assert.True(Dead("Soldier_1"));
		Assert.True(Anim(killer).GetBool("pistolShoot"));
		EngineHost.Run(2.1f);
		Assert.True(Ended);

		Level();
		GameObject runner = null;
		Spawn(() =>
		{
			runner = Walker("Runner", "Enemy", 0, 20);
			runner.AddComponent<Enemy_Shoot_After_Run>().hide_pts = Point("Hide", 0, 21).transform;
		});
		// The counter is added to the game_status object so that every game_end message sent there
		// is counted.
		var ends = GameObject.FindGameObjectWithTag("game_status").AddComponent<EndCount>();
		runner.SendMessage("Run_After_Shoot");
		Assert.True(Anim(runner).GetBool("Run"));
		EngineHost.Run(0.5f);
		Assert.False(Ended);
		EngineHost.Run(1);
		Assert.True(Ended);
		// Only one game_end may arrive after the runner reaches its hide point.
		Assert.Equal(1, ends.count);
	}

	/// <summary>Counts the game-end messages the game's status object receives.</summary>
	class EndCount : MonoBehaviour
	{
		/// <summary>
		/// Incremented once per game_end message that reaches the status object.
		/// </summary>
		public int count;
		/// <summary>
		/// SendMessage delivers by method name to every component on the object, so this private
		/// method receives the same game_end the real status script gets.
		/// </summary>
		void game_end() { count++; }
	}
}
