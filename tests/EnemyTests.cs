/*
 * Drives EnemyController behaviour for each enemy type, and Enemy_Damage outcomes, through
 * messages. player_Shooter alerts an enemy, EnemyShoot fires with a count, make_soldier_target and
 * target_changed switch targets, and got_hitted on a Head or Body child deals damage. Rifleman
 * gives a Walker its controller, cover points, a shooting point, a weapon with a muzzle flash and
 * shot sound, and a fire_lose_count of 2. The cases check movement to cover or exit, facing, when
 * the game ends, kill counting, blood display and ally deaths.
 */
using UnityEngine;
using Xunit;
using static Stage;

/// <summary>Alerted enemies (EnemyController), enemy damage and death (Enemy_Damage, ontrigger).</summary>
public class EnemyTests
{
	/// <summary>
	/// Rifleman returns the configured controller. The covers are passed in call order.
	/// </summary>
	static EnemyController Rifleman(GameObject go, EnemyController.EnemyType type, params GameObject[] covers)
	{
		var c = go.AddComponent<EnemyController>();
		c.instanceOfEnumEnemy = type;
		// Covers keep their call order. The hide test passes the far cover first to show that the
		// nearest one is chosen regardless of order.
		c.targetHidePositions = System.Array.ConvertAll(covers, p => p.transform);
		c.enemyShootingPoint = Build.Obj("ShootingPoint", go);
		// The shooting point sits 1.5 units above the enemy's origin.
		c.enemyShootingPoint.transform.localPosition = new Vector3(0, 1.5f, 0);
		c.weapons = Build.Obj("Weapon", go);
		var gun = c.weapons.AddComponent<GunCollectionEnemy>();
		// The muzzle flash starts inactive, so Shown can tell when a shot lit it.
		gun.fire_effect = Build.Obj("MuzzleFlash", c.weapons, null, false);
		gun.shot_sound = Build.Sound("Shot", c.weapons);
		c.fire_lose_count = 2;
		return c;
	}

	[Fact]
	public void HideAndShootRunsToTheNearestCoverAndShootsUntilTheGameEnds()
	{
		Level();
		GameObject enemy = null, near = null;
		Spawn(() =>
		{
			enemy = Walker("Rifleman", "Enemy", 0, 20);
			near = Point("NearCover", 2, 20);
			Rifleman(enemy, EnemyController.EnemyType.HideAndShoot, Point("FarCover", 9, 20), near);
		});
		enemy.SendMessage("player_Shooter");
		// After 4 s the rifleman must be within 0.3 of the near cover, shooting, and with its
		// NavMeshAgent turned off.
		EngineHost.Run(4);
		Assert.True(Vector3.Distance(near.transform.position, enemy.transform.position) <= 0.3f);
		Assert.True(Anim(enemy).GetBool("Shoot"));
		Assert.False(enemy.GetComponent<NavMeshAgent>().enabled);
		// After EnemyShoot 1 and 2 the flash must show and the shot sound must have played once,
		// and the game must still be running.
		enemy.SendMessage("EnemyShoot", 1);
		enemy.SendMessage("EnemyShoot", 2);
		Play.Frames();
		Assert.True(Play.Shown("Rifleman/Weapon/MuzzleFlash"));
		Assert.Equal(1, Play.Find("Rifleman/Weapon/Shot").GetComponent<AudioSource>().timesPlayed);
		Assert.False(Ended);
		// A third EnemyShoot of 2 ends the game, and the flash must be hidden again 0.3 s later.
		enemy.SendMessage("EnemyShoot", 2);
		Play.Frames();
		Assert.True(Ended);
		EngineHost.Run(0.3f);
		Assert.False(Play.Shown("Rifleman/Weapon/MuzzleFlash"));
	}

	[Fact]
	public void MoveEnemyReachingItsPointEndsTheGame()
	{
		Level();
		GameObject enemy = null;
		Spawn(() =>
		{
			enemy = Walker("Runner", "Enemy", 0, 20);
			// The exit is 2 units away. The enemy is still running at 1 s, and by 2.5 s the game
			// has ended and its path has been cleared.
			Rifleman(enemy, EnemyController.EnemyType.MoveEnemy, Point("Exit", 0, 22));
		});
		enemy.SendMessage("player_Shooter");
		EngineHost.Run(1);
		Assert.False(Ended);
		Assert.True(Anim(enemy).GetBool("Run"));
		EngineHost.Run(1.5f);
		Assert.True(Ended);
		Assert.False(enemy.GetComponent<NavMeshAgent>().hasPath);
	}

	[Fact]
	public void IdleEnemiesShootAndSwitchToSoldiersAndNoShootOnesRunAway()
	{
		Level();
		GameObject idle = null, coward = null, box = null;
		Spawn(() =>
		{
			idle = Walker("Guard", "Enemy", 0, 20);
			Rifleman(idle, EnemyController.EnemyType.IdleEnemy);
			coward = Walker("Coward", "Enemy", 4, 20);
			Rifleman(coward, EnemyController.EnemyType.NoShoot, Point("Hideout", 4, 23));
			box = Point("Crate", 5, 5);
			box.tag = "Box";
		});
		idle.SendMessage("player_Shooter");
		Assert.True(Anim(idle).GetBool("Shoot"));
		// After make_soldier_target and a shot, the guard must face forward with negative x and
		// positive z.
		idle.SendMessage("make_soldier_target");
		idle.SendMessage("EnemyShoot", 2);
		Assert.True(idle.transform.forward.x < 0 && idle.transform.forward.z > 0);
		coward.SendMessage("player_Shooter");
		// The coward has 3 units to go. After 6 s it must be within 0.3 of the hideout with Run
		// and Shoot both cleared.
		EngineHost.Run(6);
		Assert.True(Vector3.Distance(new Vector3(4, 0, 23), coward.transform.position) <= 0.3f);
		Assert.False(Anim(coward).GetBool("Run"));
		Assert.False(Anim(coward).GetBool("Shoot"));
		Assert.False(Ended);
		// After target_changed, two more shots of 2 still must not end the game.
		idle.SendMessage("target_changed");
		idle.SendMessage("EnemyShoot", 2);
		idle.SendMessage("EnemyShoot", 2);
		Assert.False(Ended);
	}

	[Fact]
	public void CautiousEnemySurvivesABodyShotAndSwitchesTarget()
	{
		Level();
		GameObject enemy = null;
		Spawn(() =>
		{
			enemy = Level.Soldier("Sniper", new Vector3(0, 0, 20));
			enemy.tag = "Enemy";
			// With is_health_catious the first body shot leaves the sniper alive. A later shot
			// flips it to face negative z, and a second body shot kills it while the kill counter
			// stays at 0.
			enemy.GetComponent<Enemy_Damage>().is_health_catious = true;
			enemy.GetComponent<EnemyController>().fire_lose_count = 2;
		});
		var damage = enemy.GetComponent<Enemy_Damage>();
		enemy.SendMessage("make_soldier_target");
		enemy.SendMessage("EnemyShoot", 2);
		Assert.True(enemy.transform.forward.z > 0);
		Play.Find("Sniper/Body").SendMessage("got_hitted");
		EngineHost.Run(0.3f);
		Assert.True(damage.is_ALive);
		enemy.SendMessage("EnemyShoot", 2);
		Assert.True(enemy.transform.forward.z < 0);
		Assert.False(Ended);
		Play.Find("Sniper/Body").SendMessage("got_hitted");
		Assert.False(damage.is_ALive);
		Assert.Equal(0, game_status.enemy_killed);
	}

	[Fact]
	public void HeadShotsKillCountByTagShowBloodBySettingAndAlliesEndTheGame()
	{
		Level();
		GameObject patrol = null;
		Spawn(() =>
		{
			patrol = Level.Soldier("Patrol", new Vector3(0, 0, 30));
			patrol.AddComponent<move_bwn_points>().positions = new[] { Point("A", 0, 30).transform, Point("B", 5, 30).transform };
			patrol.AddComponent<NavMeshAgent>();
		});
		// With the blood setting at 1, the head-shot kill must show no Blood(Clone).
		PlayerPrefs.SetInt("blood", 1);
		Play.Find("Patrol/Head").SendMessage("got_hitted");
		Assert.False(patrol.GetComponent<Enemy_Damage>().is_ALive);
		Assert.True(Anim(patrol).GetBool("Die"));
		// A head-shot kill must also switch off the patrol mover and the NavMeshAgent, and add one
		// kill.
		Assert.False(patrol.GetComponent<move_bwn_points>().enabled);
		Assert.False(patrol.GetComponent<NavMeshAgent>().enabled);
		Assert.Equal(1, game_status.enemy_killed);
		Assert.False(Play.Shown("Blood(Clone)"));

		GameObject officer = null;
		Spawn(() => officer = Level.Soldier("Officer", new Vector3(0, 0, 30)));
		officer.tag = "Enemy";
		// Killing the ally adds no kill, and the game ends between 1.9 s and 2.1 s after the shot.
		officer.GetComponent<Enemy_Damage>().is_ally = true;
		Play.Find("Officer/Head").SendMessage("got_hitted");
		Assert.False(officer.GetComponent<Enemy_Damage>().is_ALive);
		Assert.Equal(1, game_status.enemy_killed);
		EngineHost.Run(1.9f);
		Assert.False(Ended);
		EngineHost.Run(0.2f);
		Assert.True(Ended);
		Play.NoErrors();
	}
}
