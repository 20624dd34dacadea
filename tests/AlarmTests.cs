/*
 * Checks how alerts travel between enemies. The cases are a light switch watching a patrolling
 * enemy, a maze light, an angle alarm on a turning guard, a shooting trigger, trigger zones that
 * alert or turn enemies, and a set of small level scripts. Each case rebuilds the scene with
 * Level() and creates its objects inside a Spawn callback. It then runs frames or sends messages
 * and reads a receiver's "Shoot" animator flag through Alerted to see whether an alert arrived.
 * The last test also loads the main menu twice and expects one "Services" object and one analytics
 * session.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Stage;

/// <summary>Alarms and triggers, and the small level scripts.</summary>
public class AlarmTests
{
	/// <summary>An enemy that records being alerted, as the alert's receivers do.</summary>
	static GameObject Listener(string name, float x)
	{
		// The receiver is a Walker tagged "Enemy" at x, z 30 with an IdleEnemy controller, so an
		// alert that reaches it shows up in its animator.
		GameObject go = Walker(name, "Enemy", x, 30);
		go.AddComponent<EnemyController>().instanceOfEnumEnemy = EnemyController.EnemyType.IdleEnemy;
		return go;
	}

	/// <summary>
	/// The animator's Shoot bool is the alert signal every test here reads, for listeners and
	/// allies alike.
	/// </summary>
	static bool Alerted(GameObject go) { return Anim(go).GetBool("Shoot"); }

	[Fact]
	public void LightAlarmsAlertUnlessTheLightIsShotFirst()
	{
		Level();
		// These locals are assigned inside the Spawn callback so the asserts after it can reach
		// the spawned objects.
		GameObject watcher = null, listener = null, light = null, lamp = null, maze = null;
		Spawn(() =>
		{
			watcher = Walker("Watcher", "Enemy", 0, 20);
			// The watcher patrols between its own transform and a point at z 25, so it keeps
			// moving until the component is disabled.
			watcher.AddComponent<move_bwn_points>().positions = new[] { watcher.transform, Point("Far", 0, 25).transform };
			listener = Listener("Listener", 5);
			light = Point("LightSwitch", 0, 10);
			var l = light.AddComponent<light_controller>();
			l.my_enemy = watcher;
			l.my_light = lamp = Build.Obj("Lamp");
			maze = Point("MazeLight", 9, 10);
			var m = maze.AddComponent<light_controller_in_maze_Level>();
			m.my_light = Build.Obj("MazeLamp");
			m.my_object = Build.Obj("MazeGuard");
			m.is_soldier = true;
		});
		Assert.False(Alerted(listener));
		// Stopping the patrol while the lamp is still lit is expected to alert the listener after
		// one frame.
		watcher.GetComponent<move_bwn_points>().enabled = false;
		Play.Frames();
		Assert.True(Alerted(listener));

		// A hit on the switch is expected to put its lamp out at once, with no frame needed.
		light.SendMessage("got_hitted");
		Assert.False(lamp.activeInHierarchy);
		// The maze light is expected to take two got_hitted messages and a hit of 10 before its
		// guard is hidden and the kill counter reaches 1.
		maze.SendMessage("got_hitted");
		maze.SendMessage("got_hitted");
		maze.SendMessage("hit", 10);
		Assert.False(Play.Shown("MazeGuard"));
		Assert.Equal(1, game_status.enemy_killed);

		// In the second level the switch is shot before the patrol stops, and the listener must
		// then stay unalerted, so shooting the light first cancels the alarm.
		Level();
		Spawn(() =>
		{
			watcher = Walker("Watcher", "Enemy", 0, 20);
			watcher.AddComponent<move_bwn_points>().positions = new[] { watcher.transform, Point("Far", 0, 25).transform };
			listener = Listener("Listener", 5);
			var l = Point("LightSwitch", 0, 10).AddComponent<light_controller>();
			l.my_enemy = watcher;
			l.my_light = Build.Obj("Lamp");
		});
		Play.Find("LightSwitch").SendMessage("got_hitted");
		watcher.GetComponent<move_bwn_points>().enabled = false;
		Play.Frames();
		Assert.False(Alerted(listener));
	}

	[Fact]
	public void AngleAlarmAndStartShootingAlertEveryone()
	{
		Level();
		GameObject guard = null, listener = null, buddy = null;
		Spawn(() =>
		{
			buddy = Level.Soldier("Buddy", new Vector3(3, 0, 20));
			guard = Level.Soldier("Turner", new Vector3(0, 0, 20));
			var a = guard.AddComponent<Enemy_move_angle_controller>();
			a.ref_enemies = new[] { buddy.GetComponent<Enemy_Damage>() };
			// An empty enemies_arr leaves ref_enemies as the only linked enemies.
			a.enemies_arr = new GameObject[0];
			listener = Listener("Listener", 5);
		});
		// A head shot on the linked buddy does not alert the listener by itself. Only turning the
		// guard to a yaw of 95 degrees does.
		Play.Find("Buddy/Head").SendMessage("got_hitted");
		Play.Frames();
		Assert.False(Alerted(listener));
		guard.transform.eulerAngles = new Vector3(0, 95, 0);
		Play.Frames();
		Assert.True(Alerted(listener));

		Level();
		GameObject soldierShooter = null;
		Spawn(() =>
		{
			// The ally is tagged "soldier", and call_enemy_shooting is expected to set its Shoot
			// flag without any frame running.
			soldierShooter = Walker("Ally", "soldier", 0, 20);
			soldierShooter.AddComponent<EnemyController>().instanceOfEnumEnemy = EnemyController.EnemyType.IdleEnemy;
			Build.Obj("Trigger").AddComponent<start_shooting>();
		});
		Play.Find("Trigger").SendMessage("call_enemy_shooting");
		Assert.True(Alerted(soldierShooter));
	}

	[Fact]
	public void TriggersAlertTheirEnemyAndTurnActivityEnemies()
	{
		Level();
		GameObject enemy = null, target = null, turner = null, corner = null, seat = null;
		Spawn(() =>
		{
			enemy = Listener("Ambusher", 5);
			// The trigger zone sits at z 10. Moving the "target1" object from 14 to 10.5 puts it
			// inside, which alerts the ambusher and leaves its Speed at 0.
			GameObject zone = Point("Zone", 0, 10);
			zone.AddComponent<BoxCollider>().isTrigger = true;
			zone.AddComponent<Detect_Trigger>().enemy = enemy;
			target = Point("Target", 0, 14);
			target.tag = "target1";
			target.AddComponent<BoxCollider>();
			turner = Point("Turner", 10, 14);
			turner.AddComponent<Animator>();
			turner.AddComponent<BoxCollider>();
			turner.AddComponent<ActivityEnemy>();
			corner = Point("Corner", 10, 10);
			// The LeftRotate corner is expected to turn the ActivityEnemy to a yaw of 270 and
			// switch off its own collider, so the turn cannot repeat.
			corner.tag = "LeftRotate";
			corner.AddComponent<BoxCollider>().isTrigger = true;
			corner.AddComponent<DestinationTrigger>();
			seat = Point("Seat", 10, 6);
			seat.tag = "Sit";
			seat.AddComponent<BoxCollider>().isTrigger = true;
			seat.AddComponent<DestinationTrigger>();
		});
		Assert.False(Alerted(enemy));
		target.transform.position = new Vector3(0, 0, 10.5f);
		Play.Frames();
		Assert.True(Alerted(enemy));
		Assert.Equal(0f, Anim(enemy).GetFloat("Speed"));

		turner.transform.position = new Vector3(10, 0, 10);
		Play.Frames();
		Assert.Equal(270f, turner.transform.eulerAngles.y, 2);
		Assert.False(corner.GetComponent<BoxCollider>().enabled);
		turner.transform.position = new Vector3(10, 0, 6);
		// The seat needs two frames to set Sitting, and the yaw of 270 from the corner must
		// survive it.
		Play.Frames(2);
		Assert.Equal(270f, turner.transform.eulerAngles.y, 2);
		Assert.True(Anim(turner).GetBool("Sitting"));
		Play.NoErrors();
	}

	[Fact]
	public void SmallScriptsHammerTalkPickOneHandOutPointsOnceAndKeepOneCopy()
	{
		Level();
		GameObject hammer = null, talker = null;
		GameObject[] crowd = new GameObject[3];
		LevelPointsOrganiser organiser = null;
		Spawn(() =>
		{
			hammer = Point("Hammer", 0, 20);
			hammer.AddComponent<Animator>();
			hammer.AddComponent<Enemy_Hammering>();
			talker = Point("Talker", 1, 20);
			talker.AddComponent<Animator>();
			talker.AddComponent<Enemy_talking>();
			// The three extras start inactive, and random_apperance is given the same array the
			// asserts read.
			for (int i = 0; i < 3; i++) crowd[i] = Build.Obj("Extra" + i, null, null, false);
			Build.Obj("Crowd").AddComponent<random_apperance>().all_objects = crowd;
			organiser = Build.Obj("Organiser").AddComponent<LevelPointsOrganiser>();
			for (int i = 0; i < 3; i++) organiser.transformList.Add(Point("Spawn" + i, i, 0).transform);
			organiser.wayPointList.Add(Build.Obj("Path").AddComponent<AnimalWayPointsManager>());
		});
		Assert.True(Anim(talker).GetBool("Talking"));
		// Unity's implicit bool is false for destroyed objects, so this counts survivors. Exactly
		// one must remain, and it must be active.
		Assert.Equal(1, crowd.Count(g => g));
		Assert.True(crowd.First(g => g).activeInHierarchy);
		// After 1.2 s the hammer animator must be hammering at a speed between 0.85 and 1.15.
		EngineHost.Run(1.2f);
		Assert.True(Anim(hammer).GetBool("isHammering"));
		Assert.InRange(Anim(hammer).speed, 0.85f, 1.15f);
		// Three draws from three spawn points must give three different names, so no point is
		// handed out twice.
		var handed = Enumerable.Range(0, 3).Select(i => organiser.getRandomSpawningPoint().name).ToList();
		Assert.Equal(3, handed.Distinct().Count());
		// The only waypoint manager is returned and then removed from the list, which leaves it
		// empty.
		Assert.NotNull(organiser.getRandomAnimalWayPoint());
		Assert.Empty(organiser.wayPointList);

		// Loading the main menu twice must still leave one "Services" object and one counted
		// analytics session.
		Go.To("MainMenu");
		Go.To("MainMenu");
		Assert.Single(EngineHost.Objects, g => g.name == "Services");
		Assert.Equal(1, Play.Service<GoogleAnalyticsV3>("Analytics").sessions);
	}
}
