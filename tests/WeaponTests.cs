/*
 * Tests the combat scripts by building each scene by hand and stepping the host's clock. Gun
 * builds a player with the bone chain described below, four bullet prefabs and the UI the weapon
 * writes to. Fire and aim are driven through TouchControls, and Count tallies bullets by clone
 * name across both bullet tags. The package, scope and walking tests join a room first, so master
 * client and ownership checks apply. Remote players come from Host.AddRemotePlayer.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

// Weapons, bullets, ammo packages, the scope and the players' movement over the network.
public class WeaponTests : Scene
{
	/// <summary>
	/// Bullet prefabs are small trigger colliders with a bulletinfo and a Rigidbody. The Rigidbody
	/// is returned because the weapon's projectile fields hold that type.
	/// </summary>
	static Rigidbody Projectile(string name, string tag)
	{
		var prefab = Prefab(name, tag);
		Add<Collider>(prefab, c => { c.isTrigger = true; c.radius = 0.1f; });
		Add<bulletinfo>(prefab);
		return Add<Rigidbody>(prefab);
	}

	// The player prefab's bones down to the gun: its tenth ancestor holds the Recoiler, its second is
	// the weapon, tagged with the team.
	static WeaponFunctions1 Gun(string team, bool sniper)
	{
		Text("TextUIA");
		Obj("ScopeButton", "ScopeButton");
		var player = OwnPlayer();
		Obj("Recoiler", parent: player);
		GameObject bone = player;
		// Nine bones are chained from Bone9 down to Bone1, so the gun's parent is Bone1. Bone2,
		// its second ancestor, carries the team tag, and the player is its tenth ancestor.
		for (int i = 9; i >= 1; i--) bone = Obj("Bone" + i, i == 2 ? team : null, bone);
		var gun = Obj("Gun", sniper ? "isSniper" : null, bone);
		Add<PhotonView>(gun).TransferOwnership(PhotonNetwork.player);
		Add<ParticleSystem>(gun);
		return Add<WeaponFunctions1>(gun, w =>
		{
			w.projectileBulletB = Projectile("BulletB", "Bullet"); w.projectileBulletR = Projectile("BulletR", "Bullet");
			w.projectileCalB = Projectile("CalB", "CalBullet"); w.projectileCalR = Projectile("CalR", "CalBullet");
			w.BulletSpeed50cal = 50;
		});
	}

	/// <summary>
	/// Rifle bullets and .50 cal rounds carry different tags, so both lists are joined before
	/// filtering by clone name, for example BulletB(Clone) for a blue rifle shot.
	/// </summary>
	static int Count(string name) { return GameObject.FindGameObjectsWithTag("Bullet").Concat(GameObject.FindGameObjectsWithTag("CalBullet")).Count(g => g.name == name); }

	[Fact]
	public void WeaponEquip_attaches_the_chosen_weapon_under_the_player()
	{
		var weps = new[] { Prefab("M4"), Prefab("AWP") };
		foreach (var w in weps) Add<testparent>(w);
		// Index 1 of Weps, so the AWP prefab is the one expected to be instantiated.
		PlayerPrefs.SetInt("Player Wepoan", 1);
		var player = OwnPlayer();
		player.transform.position = new Vector3(3, 0, 0);
		Add<WeaponEquip>(player, e => e.Weps = weps);
		Frames();
		var weapon = GameObject.Find("AWP(Clone)");
		Assert.Same(player.transform, weapon.transform.parent);
		// The weapon is parented to the player and placed at its position (3, 0, 0).
		Assert.Equal(player.transform.position, weapon.transform.position);
	}

	[Fact]
	public void A_rifle_fires_at_its_rate_counts_down_reloads_and_recoils()
	{
		var gun = Gun("Blue", false);
		var controls = Add<TouchControls>(Obj("Controls"));
		Frames();
		Assert.Equal("30 / 90", gun.BulletUI.text);
		controls.FireButtonDown();
		// Two frames after the press, one round has left the magazine of 30 while the reserve
		// still shows 90.
		Frames(2);
		Assert.Equal("29 / 90", gun.BulletUI.text);
		var bullet = GameObject.Find("BulletB(Clone)");
		Assert.Equal("", bullet.GetComponent<bulletinfo>().owner);
		Frames(5);
		Assert.True(bullet.transform.position.z > 0.3f);
		Assert.True(gun.weapon.transform.localEulerAngles.z > 0.1f); // recoil turns the weapon
		// Over the next 0.93 s with fire held, nine more shots make ten in all, leaving 20 in the
		// magazine. Only blue bullets appear because the weapon's team tag is Blue.
		Host.Run(0.93f, 0.02f);
		Assert.Equal(20, gun.MagBullets);
		Assert.Equal(10, Count("BulletB(Clone)"));
		Assert.Equal(0, Count("BulletR(Clone)"));

		// Keeps firing until the magazine is empty, capped at 300 frames so that a gun that never
		// empties fails the test instead of looping forever.
		for (int i = 0; i < 300 && gun.MagBullets > 0; i++) Frames();
		Frames(); // empty: the reload
		// The reload moves 30 rounds out of the reserve of 90, leaving 60.
		Assert.Equal(30, gun.MagBullets);
		Assert.Equal(60, gun.TotalBullets);
		// No shot leaves during the 1.9 s after the reload, yet firing has resumed by 2.2 s, which
		// brackets the reload pause.
		Host.Run(1.9f, 0.02f);
		Assert.Equal(30, gun.MagBullets);
		Host.Run(0.3f, 0.02f);
		Assert.True(gun.MagBullets < 30);

		controls.FireButtonUp();
		// Reload set to 1 is what a picked-up package writes. Within three seconds the gun refills
		// to 30 / 90.
		PlayerPrefs.SetInt("Reload", 1); // an ammo package
		Host.Run(3, 0.02f);
		Assert.Equal("30 / 90", gun.BulletUI.text);
		Assert.Equal(30, gun.MagBullets);
		Assert.InRange(gun.weapon.transform.localEulerAngles.z, 0, 0.01f); // and settles back
	}

	[Fact]
	public void A_sniper_fires_once_every_2_seconds_from_a_magazine_of_10()
	{
		var gun = Gun("Red", true);
		var controls = Add<TouchControls>(Obj("Controls"));
		Frames();
		Assert.Equal("10 / 90", gun.BulletUI.text);
		Assert.True(GameObject.Find("ScopeButton").activeSelf);
		controls.FireButtonDown();
		// With fire held for 3 s, the sniper fires at 0 s and at 2 s: two red .50 cal rounds, the
		// magazine drops from 10 to 8, and the muzzle particles play.
		Host.Run(3, 0.02f);
		Assert.Equal(8, gun.MagBullets);
		Assert.Equal(2, Count("CalR(Clone)"));
		Assert.True(gun.GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void A_shot_bullet_that_reaches_another_player_lowers_its_health()
	{
		var slider = Add<Slider>(Obj("HealthSlider"));
		var target = Obj("Enemy");
		target.transform.position = new Vector3(0, 0, 10);
		Add<Collider>(target, c => c.radius = 1);
		// One damage entry of 25, so a single hit takes health from 100 to 75.
		var health = Add<HealthSystem>(target, h => h.BulletDamages = new[] { 25 });
		Gun("Blue", false);
		var controls = Add<TouchControls>(Obj("Controls"));
		Frames();
		// A press and a release one frame later fire one bullet, which then has 0.5 s to reach the
		// target 10 units ahead.
		controls.FireButtonDown();
		Frames();
		controls.FireButtonUp();
		Host.Run(0.5f, 0.02f);
		Assert.Equal(75, health.HealthValue);
		// The HealthSlider in the scene mirrors the same value.
		Assert.Equal(75, slider.value);
	}

	[Fact]
	public void The_master_spawns_ammo_packages_that_players_pick_up()
	{
		Add<OutPut>(Obj("OutPut_Handler"), o => o.MessageText = Text());
		var package = Prefab("Package");
		Add<Collider>(package);
		Add<PackageFunctions>(package);
		var spawner = Add<PackageSpawner>(Obj("Spawner"), s =>
		{
			s.BulletPackage = package;
			// Twelve spawn points spaced 10 apart on x, so distinct x values mean distinct points.
			s.SpawnPoints = Enumerable.Range(0, 12).Select(i => { var p = Obj("Point" + i); p.transform.position = new Vector3(i * 10, 0, 0); return p.transform; }).ToArray();
		});
		JoinRoomAsMaster();
		// After 4 s as master, one package exists. After another 60 s there are ten, so here
		// spawning stops at ten and no point is used twice.
		Host.Run(4);
		Assert.Equal(1, PackageSpawner.PackagesInScene);
		Host.Run(60);
		var packages = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "Package(Clone)").ToArray();
		Assert.Equal(10, packages.Length);
		Assert.Equal(10, packages.Select(p => p.transform.position.x).Distinct().Count());

		var player = OwnPlayer();
		Add<Collider>(player);
		player.transform.position = packages[3].transform.position;
		Frames();
		Assert.Equal(1, PlayerPrefs.GetInt("Reload"));
		// A destroyed Unity object converts to false, so this asserts that the package is gone.
		Assert.False(packages[3]);
		// The static counter must match the packages still in the scene after the pickup.
		Assert.Equal(GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "Package(Clone)"), PackageSpawner.PackagesInScene);

		PlayerPrefs.SetInt("Reload", 0);
		var other = Obj("Other", "Player");
		Add<Collider>(other);
		// A player owned by a remote client also removes the package, but the local Reload flag
		// stays 0.
		Add<PhotonView>(other).TransferOwnership(Host.AddRemotePlayer());
		other.transform.position = packages[5].transform.position;
		Frames();
		Assert.Equal(0, PlayerPrefs.GetInt("Reload"));
		Assert.False(packages[5]);
		Assert.Equal(GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "Package(Clone)"), PackageSpawner.PackagesInScene);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void On_another_client_a_package_is_left_to_the_master()
	{
		// The room is held by a remote master, so this client joins it and is not master.
		var master = Host.AddRemoteRoom("RoomGF");
		PhotonNetwork.ConnectUsingSettings("V1.0.4");
		Frames();
		PhotonNetwork.JoinRoom("RoomGF");
		Frames();
		var package = Obj("Package(Clone)");
		Add<Collider>(package);
		// The package belongs to the master, so the local pickup grants Reload yet leaves both the
		// object and the counter alone.
		Add<PhotonView>(package).TransferOwnership(master);
		Add<PackageFunctions>(package);
		var player = OwnPlayer();
		Add<Collider>(player);
		Frames();
		Assert.Equal(1, PlayerPrefs.GetInt("Reload"));
		Assert.True(package);
		Assert.Equal(0, PackageSpawner.PackagesInScene);
	}

	[Fact]
	public void Aiming_with_a_sniper_shows_the_scope_and_the_scope_gets_the_players_animator()
	{
		var hud = Add<Canvas>(Obj("HUD"));
		hud.gameObject.SetActive(false);
		var zoom = Add<ZoomC>(Obj("Scope"), z => z.HudCanv = hud);
		var player = OwnPlayer();
		var arms = Add<Animator>(player);
		Add<SetCameraAnimator>(player, s => s.myAnimator = arms);
		var scopeDraw = Obj("ScopeDraw");
		var gun = Obj("Gun", "isSniper");
		Add<PhotonView>(gun).TransferOwnership(PhotonNetwork.player);
		// Only the local gun's Scoper is checked. The remote gun's view is not owned here, and the
		// test expects it to raise no errors.
		var scoper = Add<Scoper>(gun, s => s.scopeCam = Add<Camera>(Obj("ScopeCam")));
		JoinRoomAsMaster();
		var remoteGun = Obj("RemoteGun", "isSniper");
		Add<PhotonView>(remoteGun).TransferOwnership(Host.AddRemotePlayer());
		Add<Scoper>(remoteGun, s => s.scopeCam = Add<Camera>(Obj("RemoteScopeCam")));
		var controls = Add<TouchControls>(Obj("Controls"));
		Frames();
		// After one frame the scope has taken the Animator that SetCameraAnimator holds.
		Assert.Same(arms, zoom.animation2);
		Assert.False(scoper.scopeCam.enabled);
		Assert.False(scopeDraw.activeSelf);
		controls.AimButtonDown();
		Frames();
		Assert.True(scoper.scopeCam.enabled);
		// While aiming, the scope camera covers the whole screen.
		Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), scoper.scopeCam.pixelRect);
		Assert.True(scopeDraw.activeSelf);
		controls.AimButtonUp();
		Frames();
		Assert.False(scoper.scopeCam.enabled);
		Assert.False(scopeDraw.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Testwalk_sends_the_owners_position_and_the_remote_copy_follows()
	{
		JoinRoomAsMaster();
		var own = OwnPlayer();
		Add<testwalk>(own);
		var copy = Obj("Copy");
		Add<PhotonView>(copy).TransferOwnership(Host.AddRemotePlayer());
		var remote = Add<testwalk>(copy);
		Frames();
		own.transform.position = new Vector3(10, 0, 0);
		own.transform.rotation = Quaternion.Euler(0, 90, 0);
		Frames();
		// Relay hands what the owner's view wrote this frame to the copy's view as received data.
		Host.Relay(own.GetComponent<PhotonView>(), copy.GetComponent<PhotonView>());
		Assert.Equal(new Vector3(10, 0, 0), remote.getPos);
		Frames(1, 0.02f);
		// The copy moves part of the way each frame: x is 5.4 after one 0.02 s step, and it
		// reaches 10 within ten more.
		Assert.Equal(5.4f, copy.transform.position.x, 3);
		Frames(10, 0.02f);
		Assert.Equal(10, copy.transform.position.x, 2);
		Assert.Equal(90, copy.transform.eulerAngles.y, 1);
		// The test also expects PhotonNetwork's send rate to be 20.
		Assert.Equal(20, PhotonNetwork.sendRate);
	}
}
