/*
 * Each test builds a small scene of named objects, adds one client script, advances frames or
 * simulated seconds through Host, and then asserts on what that script left behind: active flags,
 * texts, colours, PlayerPrefs or static fields. Fields the script reads are wired in the callback
 * given to Add. Input, touches, ad results and the network are all set through Host, so each test
 * is deterministic.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Scenes;

// The jobs that run on one client: menus, options, HUD and the player's own controls.
public class ClientTests : Scene
{
	[Fact]
	public void UI_Handler_opens_and_closes_each_window()
	{
		var ui = Add<UI_Handler>(Obj("UI"), u =>
		{
			u.Stats_Window = Obj("Stats"); u.ServerBrowser_Canvas = Obj("Browser"); u.Options_Window = Obj("Options");
			u.Help_window = Obj("Help"); u.About_Window = Obj("About"); u.ServerBrowserLoading = Obj("Loading");
		});
		// Loading starts inactive, so the later assertion shows that CloseWindow_ServerBrowser is
		// what turns it on.
		ui.ServerBrowserLoading.SetActive(false);
		Frames();
		ui.OpenWindow_Stats(); ui.OpenOptions_Window(); ui.OpenHelp_Window(); ui.OpenAbout_Window(); ui.OpenWindow_ServerBrowser();
		Assert.All(new[] { ui.Stats_Window, ui.Options_Window, ui.Help_window, ui.About_Window, ui.ServerBrowser_Canvas }, w => Assert.True(w.activeSelf));
		ui.CloseWindow_Stats(); ui.CloseOptions_Window(); ui.CloseHelp_Window(); ui.CloseAbout_Window();
		Assert.All(new[] { ui.Stats_Window, ui.Options_Window, ui.Help_window, ui.About_Window }, w => Assert.False(w.activeSelf));

		// Connecting first lets the test show that closing the browser also disconnects, since
		// connected is false afterwards.
		PhotonNetwork.ConnectUsingSettings("V1.0.4");
		Frames();
		ui.CloseWindow_ServerBrowser();
		Frames();
		Assert.True(ui.ServerBrowserLoading.activeSelf);
		Assert.False(ui.ServerBrowser_Canvas.activeSelf);
		Assert.False(PhotonNetwork.connected);
	}

	[Fact]
	public void SceneManager_loads_each_level()
	{
		var sm = Add<SceneManager>(Obj("SceneManager"));
		// LoadMenu loads the level named "a", not "menu".
		sm.LoadGear(); Assert.Equal("gear", Application.loadedLevelName);
		sm.LoadMenu(); Assert.Equal("a", Application.loadedLevelName);
		sm.LoadOptions(); Assert.Equal("options", Application.loadedLevelName);
		sm.LoadHelp(); Assert.Equal("help", Application.loadedLevelName);
		// After a frame, the SceneManager object is gone, so it does not outlive the level loads.
		Frames();
		Assert.Null(GameObject.Find("SceneManager"));
	}

	[Fact]
	public void OptionsSystem_sets_volume_and_rounded_quality()
	{
		var options = Add<OptionsSystem>(Obj("Options"), o =>
		{
			o.SoundSlider = Add<Slider>(Obj("Sound")); o.GraphicsSlider = Add<Slider>(Obj("Graphics")); o.GraphicsText = Text();
		});
		options.SoundSlider.value = 0.25f;
		// 4.6 rounds to 5, which selects Fantastic and snaps the slider to 5. Later, 0.2 rounds to
		// 0, which selects Fastest.
		options.GraphicsSlider.value = 4.6f;
		Frames();
		Assert.Equal(0.25f, AudioListener.volume);
		Assert.Equal(5, options.GraphicsSlider.value);
		Assert.Equal(QualityLevel.Fantastic, QualitySettings.currentLevel);
		Assert.Equal("Fantastic", options.GraphicsText.text);
		options.GraphicsSlider.value = 0.2f;
		Frames();
		Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
		Assert.Equal("Fastest", options.GraphicsText.text);
	}

	[Fact]
	public void OutPut_shows_each_kind_in_its_colour_for_ten_seconds()
	{
		var output = Add<OutPut>(Obj("OutPut_Handler"), o => o.MessageText = Text());
		Frames();
		output.Error("Lost");
		// Error passes 255 unscaled, so red is compared with the same out-of-range value.
		// Warning's green is 102/255.
		Assert.Equal(new Color(255, 0, 0), output.MessageText.color);
		output.Warning("Careful");
		Assert.Equal(new Color(1, 102 / 255f, 0), output.MessageText.color);
		// Custom divides its arguments by 255: 0, 128, 128 becomes 0, about 0.502, about 0.502.
		output.Custom("Teal", 0, 128, 128);
		Assert.Equal(new Color(0, 128 / 255f, 128 / 255f), output.MessageText.color);
		output.Message("Hello");
		// 9.5 seconds after Message, the text and its white (255, 255, 255) colour remain. One
		// more second passes the ten-second mark and clears the text.
		Host.Run(9.5f);
		Assert.Equal("Hello", output.MessageText.text);
		Assert.Equal(new Color(255, 255, 255), output.MessageText.color);
		Host.Run(1);
		Assert.Equal("", output.MessageText.text);
	}

	[Fact]
	public void Debugger_appends_to_the_log_file()
	{
		Debugger.Log("first");
		Debugger.Log("second");
		// Each Log writes its text followed by a blank line. Carriage returns are removed so the
		// comparison holds with either line ending.
		Assert.Equal("first\n\nsecond\n\n", File.ReadAllText(Application.dataPath + "/debugLog.txt").Replace("\r", ""));
	}

	[Fact]
	public void Ads_callit_tries_every_other_call_and_a_failed_ad_loads_level_3()
	{
		var ads = Add<Ads>(Obj("Ads"));
		Frames();
		// The five calls show three ads, on calls 1, 3 and 5. The endit that follows always shows
		// one more.
		for (int i = 0; i < 5; i++) ads.callit();
		Assert.Equal(3, Host.AdsShown);
		ads.endit();
		Assert.Equal(4, Host.AdsShown);
		// A finished ad loads no level, so loadedLevel keeps -1.
		Assert.Equal(-1, Application.loadedLevel);
		// NextAdResult is consumed by the next Show, so only this second endit sees a failed ad.
		Host.NextAdResult = ShowResult.Failed;
		ads.endit();
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void WalkController_keeps_the_buttons_state_and_shows_the_touch_count()
	{
		var walk = Add<WalkController>(Obj("Walk"));
		Text touchesShown = Text("xxxx"), toggleShown = Text("SSSS");
		// Both text fields are private, so reflection sets them under their own names.
		typeof(WalkController).GetField("xxxx", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(walk, touchesShown);
		typeof(WalkController).GetField("SSSS", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(walk, toggleShown);
		Host.SetTouches(new Touch { phase = TouchPhase.Began }, new Touch { phase = TouchPhase.Ended });
		Frames();
		Assert.Equal("1", touchesShown.text);

		// ToggleCheckDown writes "1" into the toggle text and sets IsPressed.
		walk.ToggleCheckDown();
		Assert.Equal("1", toggleShown.text);
		Assert.True(WalkController.IsPressed);
		walk.WalkingButtonDown();
		Assert.True(WalkController.is_Walking);
		Frames();
		Assert.Equal(0, WalkController.FingerID); // the toggle came first with one touch
		walk.WalkingButtonUp(); walk.ToggleCheckUp();
		Assert.False(WalkController.is_Walking);
		Assert.False(WalkController.IsPressed);

		// The same two buttons are pressed in the opposite order, which shows that FingerID
		// depends on which went down first.
		walk.WalkingButtonDown(); walk.ToggleCheckDown();
		Frames();
		Assert.Equal(1, WalkController.FingerID); // walk came first: kept
	}

	[Fact]
	public void Scene_helpers_set_animations_hide_objects_and_register_the_weapon_click()
	{
		var animated = Obj("Animated");
		var anim = Add<Animation>(animated);
		anim.AddClip(new AnimationClip(), "walk"); anim.AddClip(new AnimationClip(), "run");
		// test slows every clip on its Animation to half speed. testactive and ScopeCanvas each
		// deactivate their own object on start.
		Add<test>(animated);
		var hidden = Add<testactive>(Obj("Hidden")).gameObject;
		var scope = Add<ScopeCanvas>(Obj("ScopeDraw")).gameObject;
		var panel = Obj("WeaponsPanel");
		var trigger = Add<EventTrigger>(panel);
		// The weapon is a child of the panel, and exactly one PointerClick entry ends up on the
		// panel's EventTrigger.
		Add<targetwep>(Obj("Weapon", parent: panel));
		Frames();
		Assert.Equal(0.5f, anim["walk"].speed);
		Assert.Equal(0.5f, anim["run"].speed);
		Assert.False(hidden.activeSelf);
		Assert.False(scope.activeSelf);
		Assert.Equal(EventTriggerType.PointerClick, Assert.Single(trigger.delegates).eventID);
	}

	[Fact]
	public void SwitchCameraClearFlags_follows_the_player()
	{
		var cam = Add<Camera>(Obj("Camera"));
		Add<SwitchCameraClearFlags>(cam.gameObject);
		Frames();
		// With no Player object the camera clears to a solid colour. Creating one switches it to
		// Skybox, and destroying it switches it back.
		Assert.Equal(CameraClearFlags.SolidColor, cam.clearFlags);
		var player = Obj("Player", "Player");
		Frames();
		Assert.Equal(CameraClearFlags.Skybox, cam.clearFlags);
		Object.Destroy(player);
		Frames();
		Assert.Equal(CameraClearFlags.SolidColor, cam.clearFlags);
	}

	[Fact]
	public void Haram_doors_move_whoever_enters_to_their_point()
	{
		var enter = Obj("Enter");
		// Enter's trigger has radius 1 and the player's collider keeps 0.5. At distance 5 there is
		// no contact. At distance 1 the sum, 1.5, is reached and OnTriggerEnter fires.
		Add<Collider>(enter, c => { c.isTrigger = true; c.radius = 1; });
		Add<enterable_haram>(enter);
		var exit = Obj("Exit");
		exit.transform.position = new Vector3(50, 0, 0);
		Add<Collider>(exit, c => { c.isTrigger = true; c.radius = 1; });
		Add<innerHaram_Exit>(exit);
		var player = Obj("Player");
		Add<Collider>(player);
		player.transform.position = new Vector3(0, 0, 5);
		// The first frame starts the scripts while the player is out of reach, so the move into
		// range is what produces the enter.
		Frames();
		player.transform.position = new Vector3(0, 0, 1);
		Frames();
		// Each door sends the player to its own fixed point, whatever the entry position was.
		Assert.Equal(new Vector3(-37.55f, -51.34f, 9944.55f), player.transform.position);
		// The exit lies at x 50, so this position is again 1 from its centre.
		player.transform.position = new Vector3(50, 0, 1);
		Frames();
		Assert.Equal(new Vector3(-31.26f, -10.63f, 95.7f), player.transform.position);
	}

	[Fact]
	public void HealthSystem_takes_bullet_damage_and_dies_to_a_calibre_bullet()
	{
		var slider = Add<Slider>(Obj("HealthSlider"));
		var player = Obj("Player");
		Add<Collider>(player, c => c.radius = 1);
		// Health is expected to start at 100, so one bullet leaves 90 or 80, depending on which of
		// the two damages is drawn.
		var health = Add<HealthSystem>(player, h => h.BulletDamages = new[] { 10, 20 });
		Frames();
		var bullet = Obj("Bullet", "Bullet");
		// The bullet sits at the origin with the player, so they touch at once, and its trigger
		// flag makes the contact an OnTriggerEnter.
		Add<Collider>(bullet, c => c.isTrigger = true);
		Frames();
		Assert.Contains(health.HealthValue, new[] { 80f, 90f });
		Assert.Equal(health.HealthValue, slider.value);
		// A CalBullet contact drops health and the slider to 0 whatever health remained.
		var cal = Obj("Cal", "CalBullet");
		Add<Collider>(cal, c => c.isTrigger = true);
		Frames();
		Assert.Equal(0, health.HealthValue);
		Assert.Equal(0, slider.value);
	}

	[Fact]
	public void BreathSystem_drains_while_holding_breath_and_refills_to_25()
	{
		var slider = Add<Slider>(Obj("BreathSlider"));
		var breath = Add<BreathSystem>(OwnPlayer());
		Frames();
		Host.Press(KeyCode.LeftAlt);
		Host.Run(2);
		// Two seconds of holding LeftAlt take the breath to 19, and the slider shows the same
		// value.
		Assert.Equal(19, breath.BreathCap, 2);
		Assert.Equal(breath.BreathCap, slider.value);
		Host.Release(KeyCode.LeftAlt);
		// Three seconds after release are enough to get back to 25, with at most 0.3 of overshoot.
		// One further second leaves the slider equal to the breath.
		Host.Run(3);
		Assert.InRange(breath.BreathCap, 25, 25.3f);
		Host.Run(1);
		Assert.Equal(slider.value, breath.BreathCap);
	}

	[Fact]
	public void ZoomC_toggles_the_sniper_zoom_and_holds_breath()
	{
		var hud = Add<Canvas>(Obj("HUD"));
		var bar = Add<Slider>(Obj("BreathSlider"));
		var scope = Obj("Scope");
		Add<Renderer>(scope); Add<AudioSource>(scope);
		var zoom = Add<ZoomC>(scope, z =>
		{
			z.HudCanv = hud; z.camera22 = Add<Camera>(Obj("Camera")); z.animation2 = Add<Animator>(Obj("Arms"));
			z.rend2 = Add<Renderer>(Obj("Lens")); z.rend3 = Add<Renderer>(Obj("Cross"));
		});
		// Without an isSniper object, the right button leaves the field of view at 60.
		Host.Press(KeyCode.Mouse1);
		Frames();
		Assert.Equal(60, zoom.camera22.fieldOfView); // no sniper yet
		Host.Release(KeyCode.Mouse1);
		Frames();
		Obj("Sniper", "isSniper");
		Host.Press(KeyCode.Mouse1);
		Frames();
		// Once the sniper exists, pressing zooms in and turns on all three renderers.
		Assert.Equal(6.666667f, zoom.camera22.fieldOfView);
		Assert.True(zoom.rend.enabled && zoom.rend2.enabled && zoom.rend3.enabled);

		Host.Press(KeyCode.LeftAlt);
		Host.Run(5);
		Assert.Equal(0.05f, zoom.animation2.speed);
		Assert.True(scope.GetComponent<AudioSource>().isPlaying);
		// The bar scales the seconds left, BreathTime minus 5 minus the current time, by 25/20, so
		// 20 seconds left would read 25.
		Assert.Equal(((zoom.BreathTime - 5) - Time.time) * 25 / 20, bar.value, 3);
		Host.Release(KeyCode.LeftAlt);
		Frames();
		Assert.Equal(1, zoom.animation2.speed);
		Assert.False(scope.GetComponent<AudioSource>().isPlaying);

		// The zoom toggles on a press, so the button is first released for a frame and then
		// pressed again to zoom out.
		Host.Release(KeyCode.Mouse1); Frames();
		Host.Press(KeyCode.Mouse1); Frames();
		Assert.Equal(60, zoom.camera22.fieldOfView);
		Assert.False(zoom.rend.enabled || zoom.rend2.enabled || zoom.rend3.enabled);
	}

	[Fact]
	public void RotateC_turns_the_own_player_but_not_while_answering()
	{
		var player = OwnPlayer();
		Add<rotateC>(player);
		Frames();
		PlayerPrefs.SetInt("isPlayerAnswering", 1);
		Host.SetAxis("Mouse X", 1);
		// With isPlayerAnswering at 1, a Mouse X of 1 over one 0.1-second frame turns the player
		// 20 degrees, which is 200 degrees per axis unit per second.
		Frames(1, 0.1f);
		Assert.Equal(20, player.transform.eulerAngles.y, 2);
		// At 2 (the value set while a quiz question is open), the yaw stays at 20.
		PlayerPrefs.SetInt("isPlayerAnswering", 2);
		Frames(1, 0.1f);
		Assert.Equal(20, player.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void FPSHandler_hides_the_own_player_only()
	{
		var own = OwnPlayer();
		Add<FPSHandler>(own);
		var other = Obj("Other");
		// This view is never given to the local player, so FPSHandler leaves this object visible.
		Add<PhotonView>(other);
		Add<FPSHandler>(other);
		Frames();
		Assert.False(own.activeSelf);
		Assert.True(other.activeSelf);
	}

	[Fact]
	public void GetWep_click_stores_the_weapon_and_applies()
	{
		var apply = Add<Animator>(Obj("Image_Apply"));
		var weapon = Obj("M4", "2");
		Add<getWep>(weapon);
		Frames();
		weapon.SendMessage("OnMouseDown");
		// The stored number 2 is the second string given to Obj for the weapon. The key is spelled
		// as the script spells it.
		Assert.Equal(2, PlayerPrefs.GetInt("Player Wepoan"));
		Assert.True(apply.GetBool("Apply"));
	}

	[Fact]
	public void WeaponEquip1_puts_the_stock_on_the_shoulder()
	{
		var shoulder = Obj("WeaponShoulderEquip");
		shoulder.transform.position = new Vector3(1, 2, 3);
		var stock = Obj("Stock", "SphereStock");
		Add<WeaponEquip1>(Obj("Equip"));
		Frames();
		// The SphereStock object is parented to the shoulder and moved onto its position.
		Assert.Same(shoulder.transform, stock.transform.parent);
		Assert.Equal(new Vector3(1, 2, 3), stock.transform.position);
	}
}
