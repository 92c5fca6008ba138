// The run ("InGame", notes/scenes.md §1.3) and the prefabs it loads (§3): the scene objects the run's
// scripts look up, the five character rigs, map tiles, obstacles, items, effects and sounds, built
// from the scripts' own components with the inspector data they read. Art stays blank: meshes are
// plain boxes that give the sizes the layout code reads, clips and textures carry only lengths and sizes.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Player
{
	/// <summary>
	/// Each name is used three ways: the rig's root object name, the AnimationController
	/// SubDirectoryName passed by CharacterRig, and the folder in
	/// "Character/Animation/&lt;name&gt;/" where RegisterInGamePrefabs puts that character's clips.
	/// Those two paths therefore always agree.
	/// </summary>
	static readonly string[] Characters = { "KungCat", "Rival", "KungSister", "Monkey", "Lion" };
	/// <summary>
	/// The array index fixes each theme's tile type through (enMC_THEME_TYPE)(t + 1): GREATWALL
	/// gets value 1, OFFLOAD 2 and BRIDGE 3. Reordering this array changes which type each theme's
	/// tiles carry. The array also expands the "[THEME]" obstacle paths.
	/// </summary>
	static readonly string[] Themes = { "GREATWALL", "OFFLOAD", "BRIDGE" };

	/// <summary>Character clips: name, sudo name, wrap, length (event times need JUMP >= 0.7, PUNCH >= 0.56, KICK >= 0.4).</summary>
	static readonly (string name, enANIM_SUDO_NAME sudo, WrapMode wrap, float length)[] CharacterClips =
	{
		("run", enANIM_SUDO_NAME.RUN, WrapMode.Loop, 0.5f), ("jump", enANIM_SUDO_NAME.JUMP, WrapMode.Once, 0.8f),
		("sliding", enANIM_SUDO_NAME.SLIDING, WrapMode.Once, 0.8f), ("punch", enANIM_SUDO_NAME.PUNCH, WrapMode.Once, 0.6f),
		("kick", enANIM_SUDO_NAME.KICK, WrapMode.Once, 0.45f), ("fly_begin", enANIM_SUDO_NAME.FLY_BEGIN, WrapMode.Once, 0.3f),
		("fly", enANIM_SUDO_NAME.FLY, WrapMode.Loop, 1f), ("fly_end", enANIM_SUDO_NAME.FLY_END, WrapMode.Once, 0.3f),
		("magnetic", enANIM_SUDO_NAME.MAGNETIC, WrapMode.Once, 0.5f),
	};

	/// <summary>
	/// The same names serve as AnimationController entries and as registered clip names under
	/// "Character/Animation/WildBoar/". All three boars pass "WildBoar" as their directory, so they
	/// share these two clips.
	/// </summary>
	static readonly (string name, enANIM_SUDO_NAME sudo, WrapMode wrap, float length)[] BoarClips =
	{
		("wildboar_run_", enANIM_SUDO_NAME.RUN, WrapMode.Loop, 0.5f), ("wildboar_jump_", enANIM_SUDO_NAME.JUMP, WrapMode.Once, 0.7f),
	};

	/// <summary>Obstacles on a 4 m wide road: path, type, action, warning, and the trigger's x and width
	/// (holes and side obstacles cover one half, so a tilt to the other side clears them).</summary>
	static readonly (string path, enOBSTACLE_TYPE type, enOBSTACLE_ACTION_TYPE act, enOBSTACLE_WARN_TYPE warn, float x, float w)[] Obstacles =
	{
		("[THEME]/OBS_BROKEN", enOBSTACLE_TYPE.OBS_BROKEN, enOBSTACLE_ACTION_TYPE.JUMP, enOBSTACLE_WARN_TYPE.OUT, 0, 4),
		("[THEME]/OBS_HALF_BROKEN_LEFT", enOBSTACLE_TYPE.OBS_HALF_BROKEN_LEFT, enOBSTACLE_ACTION_TYPE.AVOID, enOBSTACLE_WARN_TYPE.OUT, -1.15f, 1.7f),
		("[THEME]/OBS_HALF_BROKEN_RIGHT", enOBSTACLE_TYPE.OBS_HALF_BROKEN_RIGHT, enOBSTACLE_ACTION_TYPE.AVOID, enOBSTACLE_WARN_TYPE.OUT, 1.15f, 1.7f),
		("COMMON/OBS_VINE_LEFT", enOBSTACLE_TYPE.OBS_VINE_LEFT, enOBSTACLE_ACTION_TYPE.JUMP_AVOID, enOBSTACLE_WARN_TYPE.WARNING, -1.15f, 1.7f),
		("COMMON/OBS_VINE_RIGHT", enOBSTACLE_TYPE.OBS_VINE_RIGHT, enOBSTACLE_ACTION_TYPE.JUMP_AVOID, enOBSTACLE_WARN_TYPE.WARNING, 1.15f, 1.7f),
		("COMMON/OBS_PILE_BAMBOO", enOBSTACLE_TYPE.OBS_PILE_BAMBOO, enOBSTACLE_ACTION_TYPE.JUMP, enOBSTACLE_WARN_TYPE.WARNING, 0, 4),
		("COMMON/OBS_PILE_WOOD", enOBSTACLE_TYPE.OBS_PILE_WOOD, enOBSTACLE_ACTION_TYPE.JUMP, enOBSTACLE_WARN_TYPE.WARNING, 0, 4),
		("COMMON/OBS_LYING_BEAR", enOBSTACLE_TYPE.OBS_THEME1_GATE, enOBSTACLE_ACTION_TYPE.SLIDING, enOBSTACLE_WARN_TYPE.WARNING, 0, 4),
		("COMMON/OBS_LYING_BAMBOO", enOBSTACLE_TYPE.OBS_LYING_BAMBOO, enOBSTACLE_ACTION_TYPE.JUMP_SLIDING, enOBSTACLE_WARN_TYPE.WARNING, 0, 4),
		("COMMON/OBS_LINE", enOBSTACLE_TYPE.OBS_LINE, enOBSTACLE_ACTION_TYPE.JUMP_SLIDING, enOBSTACLE_WARN_TYPE.WARNING, 0, 4),
		("COMMON/OBS_LEAN_BAMBOO", enOBSTACLE_TYPE.OBS_LEAN_BAMBOO, enOBSTACLE_ACTION_TYPE.SLIDING, enOBSTACLE_WARN_TYPE.WARNING, 0, 4),
		("COMMON/OBS_CART", enOBSTACLE_TYPE.OBS_CART, enOBSTACLE_ACTION_TYPE.NONE, enOBSTACLE_WARN_TYPE.WARNING, 1.15f, 1.7f),
	};

	/// <summary>
	/// Each entry is registered at "Map/Obstacle/HIT/&lt;name&gt;". The two jars get their own
	/// debris effect types, while the five enemies all use WOOD.
	/// </summary>
	static readonly (string name, enOBSTACLE_TYPE type, enEFFECT_TYPE effect)[] HitObstacles =
	{
		("OBS_HIT_JAR_BLUE", enOBSTACLE_TYPE.OBS_HIT_JAR_BLUE, enEFFECT_TYPE.JAR_BLUE), ("OBS_HIT_JAR_RED", enOBSTACLE_TYPE.OBS_HIT_JAR_RED, enEFFECT_TYPE.JAR_RED),
		("OBS_HIT_Enemy1", enOBSTACLE_TYPE.OBS_HIT_ENEMY1, enEFFECT_TYPE.WOOD), ("OBS_HIT_Enemy2", enOBSTACLE_TYPE.OBS_HIT_ENEMY2, enEFFECT_TYPE.WOOD),
		("OBS_HIT_Enemy3", enOBSTACLE_TYPE.OBS_HIT_ENEMY3, enEFFECT_TYPE.WOOD), ("OBS_HIT_Enemy4", enOBSTACLE_TYPE.OBS_HIT_ENEMY4, enEFFECT_TYPE.WOOD),
		("OBS_HIT_Enemy5", enOBSTACLE_TYPE.OBS_HIT_ENEMY5, enEFFECT_TYPE.WOOD),
	};

	/// <summary>
	/// CharacterRig adds one blank EffectPlayer child per name to every character. That makes 13
	/// effect children on each rig.
	/// </summary>
	static readonly string[] CharacterEffects =
	{
		"pref_Effect_Step_left", "pref_Effect_Step_right", "pref_Effect_Jump", "pref_Effect_Landing", "pref_Effect_Sliding",
		"pref_Effect_Sliding_down", "pref_Effect_Warning", "pref_Effect_Item", "pref_Effect_Magnetic", "pref_Effect_Magnetic_down",
		"pref_Effect_Magnetic_mid", "pref_Effect_Invisible", "pref_Effect_Invisible_down",
	};

	/// <summary>
	/// This partial method's body only hands the scene name and its builder to Engine. Nothing is
	/// built until that scene is asked for.
	/// </summary>
	static partial void RegisterInGame()
	{
		Engine.RegisterScene("InGame", BuildInGame);
	}

	/// <summary>The run. Creation order is Awake order: the config panel first (SoundManager and
	/// SystemLoad read it), the character pivot before the camera, SystemLoad last.</summary>
	static void BuildInGame()
	{
		// The speed and distance tables are filled in right after the panel is created and before
		// any other scene object is added. Objects created later find them already set.
		SystemConfigPanel config = Add<SystemConfigPanel>("SystemConfigPanel", null);
		config.SPEED_LevelRunningSpeed = new float[] { 14f, 14f, 15f, 16.5f, 17.5f, 18.5f, 19.5f };
		config.TARGET_LevelRunningDist = new float[] { 500f, 500f, 1000f, 1000f, 1500f, 2000f };

		// The pivot is the common parent of the character and the camera. Moving it moves both,
		// and the shadow and SystemLoad are later given these same objects.
		GameObject pivot = Obj("Pivot", null);
		GameObject character = Obj("_PivotCharacter", pivot, typeof(CharacterPosController));
		GameObject cam = Obj("Main Camera", pivot, typeof(Camera), typeof(CameraManager));
		// The camera sits 3 m up and 4 m behind the pivot in its local space. Its idle tracking
		// follows the character child, not the pivot itself.
		cam.transform.localPosition = new Vector3(0f, 3f, -4f);
		cam.GetComponent<CameraManager>().idle.TrackingObject = character;
		// The death and revive effects are children of the camera, so they stay in view wherever
		// the pivot goes.
		EffectSeqTime death = Add<EffectSeqTime>("Effect_Death", cam);
		death.effect_player = new[] { new EffectSeqTimeData { player = Effect("Effect_Death_1", death.gameObject), evt_time = 0 } };
		EffectSequencer revive = Add<EffectSequencer>("Effect_Revive", cam);
		revive.effect_player = new[] { new EffectSeqData { player = Effect("Effect_Revive_1", revive.gameObject) } };

		WildBoarController boars = Add<WildBoarController>("WildBoar", pivot);
		// The boar group sits 3 m behind the pivot. With the offsets below, the outer boars end up
		// at pivot z -2.7 (x ±0.8) and the middle one at z -3.3, so the middle one trails by 0.6
		// m.
		boars.transform.localPosition = new Vector3(0f, 0f, -3f);
		boars.gWildBoar1 = Boar("WildBoar_1", boars.gameObject, new Vector3(-0.8f, 0f, 0.3f));
		boars.gWildBoar2 = Boar("WildBoar_2", boars.gameObject, new Vector3(0f, 0f, -0.3f));
		boars.gWildBoar3 = Boar("WildBoar_3", boars.gameObject, new Vector3(0.8f, 0f, 0.3f));

		Obj("MotionSensor", null, typeof(MotionSensor));
		ShadowController shadow = Add<ShadowController>("Shadow", null);
		shadow.m_pivot = pivot;
		shadow.m_character_collider = character;
		Obj("ShadowMesh", shadow.gameObject, typeof(MeshRenderer));
		SoundManager sound = Add<SoundManager>("SoundManager", null);
		// GetFields() returns public fields only. Every public GameObject field on SoundManager
		// gets a child with an AudioSource, named after the field. A new GameObject field added to
		// SoundManager is filled without touching this code.
		foreach (FieldInfo f in typeof(SoundManager).GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(sound, Obj(f.Name, sound.gameObject, typeof(AudioSource)));
		// The inner Obj call creates "AttackButton" at the root and returns it as the parent of
		// "Mark". Only Mark gets the renderer, and that renderer is switched off.
		Obj("Mark", Obj("AttackButton", null), typeof(MeshRenderer)).GetComponent<MeshRenderer>().enabled = false;

		GameObject ui = UIRoot();
		GameObject hud = Obj("HUD", ui);
		// The score uses six sprites d0..d5 at x 0, 20, …, 100. The ball count uses four, at x
		// 0..60.
		Digits("point", hud, 6);
		Digits("ballCount", hud, 4);
		foreach (string name in new[] { "Master_Scold", "Master_Good", "Master_Fail", "NOTICE_FeverTime" }) Trigger(name, hud);
		Trigger("NOTICE_Combo_Text", hud, typeof(TweenScale));
		// The loop counts down so NOTICE_ComboNum_2 is created first at x 0, _1 at x 20 and _0 at
		// x 40. Each one is both a trigger widget and a "combo" digit, and Digit reuses the
		// UISprite it already has when one is present.
		for (int i = 2; i >= 0; i--) Digit("combo", Trigger("NOTICE_ComboNum_" + i, hud, typeof(TweenScale)), 20 * (2 - i));
		Trigger("NOTICE_FeverTime_Back", hud, typeof(UISpriteAnimation));
		Trigger("NOTICE_FeverTime_Start_Left", hud, typeof(TweenScale));
		Trigger("NOTICE_FeverTime_Start_Right", hud, typeof(TweenScale));
		Trigger("TiltShaking_Left", hud, typeof(TweenRotation));
		Trigger("TiltShaking_Right", hud, typeof(TweenRotation));
		Trigger("Tutorial_Finger", hud, typeof(TweenPosition), typeof(TweenScale));
		Trigger("ShowWhichItem", hud, typeof(TweenPosition));
		// Both item buttons send "Btn_Revival" to themselves (see ItemButton). Only the handler
		// component differs, so that component decides what a tap does.
		ItemButton("Btn_Revival", hud, typeof(RcvEvent_ItemRevival));
		ItemButton("Btn_CheckPoint", hud, typeof(RcvEvent_CheckPoint));
		Button("GUI_Btn_Pause", hud, null, "Btn_pause").AddComponent<GUI_Btn_Pause>();

		GameObject result = Obj("GUI_System_Result", ui, typeof(GUI_System_Result));
		// Each result figure gets seven digit sprites, at x 0 to 120.
		foreach (string name in new[] { "Result_Score", "Result_Best", "Result_Distance", "Result_Bonus", "Result_Gem" }) Digits(name, result, 7);
		Button("Btn_click_retry", result, result, "Btn_click_retry");
		Button("Btn_click_mainmenu", result, result, "Btn_click_mainmenu");
		GameObject pause = Obj("GUI_System_Pause", ui, typeof(GUI_System_Pause));
		foreach (string name in new[] { "Btn_click_continue", "Btn_click_restart", "Btn_click_mainMenu" }) Button(name, pause, pause, name);
		Popup(ui);
		// The older HUD is added to the same UI root only when Legacy is set, after the popup.
		if (Legacy) LegacyInGameGui(ui);

		Obj("GetServerRes_InGame", null, typeof(GetServerRes_InGame));
		Obj("BackButton", null, typeof(BackButton));
		// SystemLoad is created last and is given the character object that the camera tracks and
		// the shadow reads. Rigs loaded at run time can be placed under it.
		Add<SystemLoad>("SystemLoad", null).CharacterParent = character;
	}

	/// <summary>A group of digit sprites (NGUIHelper_Display_score), highest digit first, laid out left to right.</summary>
	static void Digits(string group, GameObject parent, int count)
	{
		GameObject go = Obj(group, parent);
		// Children are named d0, d1, … and placed 20 units apart, so d0 is leftmost. With count 7
		// the last one, d6, sits at x 120. All of them share the group name.
		for (int i = 0; i < count; i++) Digit(group, Obj("d" + i, go), 20 * i);
	}

	/// <summary>
	/// Digit returns the object it was given, so a caller can wrap another builder in it, as the
	/// combo digits do with Trigger.
	/// </summary>
	static GameObject Digit(string group, GameObject go, float x)
	{
		go.transform.localPosition = new Vector3(x, 0f, 0f);
		NGUIHelper_Display_score digit = go.AddComponent<NGUIHelper_Display_score>();
		digit.group_name = group;
		digit.base_sprite_name = "num_";
		// When an earlier builder already put a UISprite here, that sprite becomes the display's
		// m_sprite instead of adding a second one.
		digit.m_sprite = go.GetComponent<UISprite>() ?? go.AddComponent<UISprite>();
		return go;
	}

	/// <summary>A HUD widget the code switches through NGUIHelper_Mono_Trigger (hidden by its Awake).</summary>
	static GameObject Trigger(string name, GameObject parent, params Type[] extra)
	{
		// The sprite name is the widget name lowercased, so "NOTICE_FeverTime" uses
		// "notice_fevertime". The extra tween or animation components go on before
		// NGUIHelper_Mono_Trigger, so they are already present when the trigger is added.
		GameObject go = Sprite(name, parent, name.ToLowerInvariant());
		foreach (Type type in extra) go.AddComponent(type);
		go.AddComponent<NGUIHelper_Mono_Trigger>();
		return go;
	}

	/// <summary>The revival / checkpoint button: a filled sprite and collider the trigger shows, tapped into Btn_Revival.</summary>
	static void ItemButton(string name, GameObject parent, Type handler)
	{
		// Every component goes on in one call, with the handler type before the trigger. The
		// filled sprite is named from the button name, giving "btn_revival" or "btn_checkpoint".
		GameObject go = Obj(name, parent, typeof(UIFilledSprite), typeof(BoxCollider), typeof(ButtonMessage), handler, typeof(NGUIHelper_Mono_Trigger));
		go.GetComponent<UIFilledSprite>().spriteName = name.ToLowerInvariant();
		go.GetComponent<ButtonMessage>().target = go;
		// The message name is fixed for both buttons. ButtonMessage sends it to this same object,
		// and the handler component there receives it.
		go.GetComponent<ButtonMessage>().functionName = "Btn_Revival";
	}

	static GameObject Boar(string name, GameObject parent, Vector3 at)
	{
		GameObject go = Obj(name, parent, typeof(AnimationController), typeof(BoxCollider));
		go.transform.localPosition = at;
		// AnimationController is already on the boar because Obj added it just above. Animated
		// reads it with GetComponent and would fail without it.
		Animated(go, "WildBoar", BoarClips);
		return go;
	}

	static void Animated(GameObject go, string dir, (string name, enANIM_SUDO_NAME sudo, WrapMode wrap, float length)[] clips)
	{
		AnimationController ac = go.GetComponent<AnimationController>();
		ac.SubDirectoryName = dir;
		// Only name, sudo name and wrap go into NTAnimationSetting. Each clip's length goes into
		// the clip asset registered by Clip instead, so changing a length in a table reaches the
		// controller through that asset.
		ac.AnimList = Array.ConvertAll(clips, c => new NTAnimationSetting { Name = c.name, SudoName = c.sudo, Wrap = c.wrap });
	}

	/// <summary>A flip-book effect with blank frames; at its end it tells itself to stop.</summary>
	static EffectPlayer Effect(string name, GameObject parent)
	{
		EffectPlayer fx = Obj(name, parent, typeof(MeshRenderer), typeof(EffectPlayer)).GetComponent<EffectPlayer>();
		// The effect has two blank 4×4 textures, one per frame.
		fx.effectTexture = new Texture[] { new Texture2D(4, 4), new Texture2D(4, 4) };
		fx.EventReciever = fx.gameObject;
		fx.CallbackName = "StopAnimation";
		return fx;
	}

	/// <summary>A blank box mesh of the given size (MeshFilter + renderer), for bounds the code reads.</summary>
	static GameObject Box<T>(string name, GameObject parent, Vector3 size, Vector3 center) where T : Renderer
	{
		GameObject go = Obj(name, parent, typeof(MeshFilter), typeof(T));
		// The mesh holds only two opposite corners and no triangles, and its bounds span exactly
		// size around center. For example, Piece's (4, 0.2, 10) box at (0, -0.1, 0) gives bounds
		// from (-2, -0.2, -5) to (2, 0, 5).
		go.GetComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { center - size * 0.5f, center + size * 0.5f } };
		return go;
	}

	static partial void RegisterInGamePrefabs()
	{
		foreach (string c in Characters)
		{
			string who = c;
			Engine.RegisterAsset("Character/Prefab/" + who, () => CharacterRig(who));
			// Each character gets nine clips and three hit sounds, CharacterHitSound1 to 3. Over
			// the five characters that is 45 clips and 15 sounds.
			foreach (var clip in CharacterClips) Clip("Character/Animation/" + who + "/" + clip.name, clip.length);
			for (int i = 1; i <= 3; i++) Sound("Character/Sound/" + who + "/CharacterHitSound" + i);
		}
		// The boar clips are registered once, not per character.
		foreach (var clip in BoarClips) Clip("Character/Animation/WildBoar/" + clip.name, clip.length);

		Engine.RegisterAsset("Map/Load/NONE_TYPE", () => Tile("NONE_TYPE", enMC_THEME_TYPE.NONE, 10f));
		for (int t = 0; t < Themes.Length; t++)
		{
			// theme and type are copied per iteration because t belongs to the whole for loop.
			// Lambdas that captured t would all see 3 after the loop, and Themes[3] would be out
			// of range when they ran.
			string theme = Themes[t];
			enMC_THEME_TYPE type = (enMC_THEME_TYPE)(t + 1);
			Engine.RegisterAsset("Map/Load/" + theme + "_I_TILE", () => Tile(theme + "_I_TILE", type, 10f));
			Engine.RegisterAsset("Map/Load/" + theme + "_L_TILE", () => Tile(theme + "_L_TILE", type, 4f));
			Engine.RegisterAsset("Map/Load/" + theme + "_T_TILE", () => Tile(theme + "_T_TILE", type, 4f));
		}
		// Each junction name becomes a 10 m NONE-type tile, e.g.
		// "Map/JUNCTION/OBS_BROKEN_JUNCTION_G_O".
		foreach (string j in new[] { "G_O", "O_G", "B_G", "G_B", "O_B", "B_O" })
			Engine.RegisterAsset("Map/JUNCTION/OBS_BROKEN_JUNCTION_" + j, () => Tile("OBS_BROKEN_JUNCTION_" + j, enMC_THEME_TYPE.NONE, 10f));
		foreach (string bg in new[] { "Stony_Mounain1", "Stony_Mounain2", "Stony_Mounain3", "BG_HOUSE_01", "BG_HOUSE_02", "BG_HOUSE_03", "BG_HOUSE_04", "DragonKite1", "DragonKite2", "WaterFall" })
			Engine.RegisterAsset("Map/BackGround/" + bg, () => { GameObject go = Obj(bg, null); Box<MeshRenderer>("Mesh", go, new Vector3(3f, 3f, 3f), new Vector3(0f, 1.5f, 0f)); return go; });

		foreach (var o in Obstacles)
		{
			var obs = o;
			// Paths starting with "[THEME]" are registered once per theme, e.g.
			// "Map/Obstacle/BRIDGE/OBS_HALF_BROKEN_LEFT". The others go through the loop once with
			// a Replace that changes nothing. That is 3 × 3 + 9 = 18 paths. The theme changes only
			// the path; every theme builds the same object.
			bool hole = obs.path.StartsWith("[THEME]");
			foreach (string theme in hole ? Themes : new[] { "" })
				Engine.RegisterAsset("Map/Obstacle/" + obs.path.Replace("[THEME]", theme), () => Obstacle(obs.type, obs.act, obs.warn, obs.x, obs.w, hole));
		}
		foreach (var h in HitObstacles)
		{
			var hit = h;
			Engine.RegisterAsset("Map/Obstacle/HIT/" + hit.name, () => HitObstacle(hit.name, hit.type, hit.effect));
		}

		// Coin is passed as a method group, so each load calls it again.
		Engine.RegisterAsset("Item/ItemPoint", Coin);
		// Each item is registered under its class name, e.g. "Item/ItemWalk", and that class
		// becomes the component on the built object.
		foreach (Type item in new[] { typeof(ItemWalk), typeof(ItemMagnetic), typeof(ItemSansam), typeof(ItemInvisible) })
		{
			Type type = item;
			Engine.RegisterAsset("Item/" + type.Name, () => SpecialItem(type));
		}
		// This loop registers item1..item6 and effect_fire01..effect_fire06. The Boost loop below
		// adds BoostNormal_00..03.
		for (int i = 1; i <= 6; i++)
		{
			Tex("Item/Texture/item" + i);
			Tex("Effect/COMBO/effect_fire0" + i);
		}
		for (int i = 0; i < 4; i++) Tex("Effect/Boost/BoostNormal_0" + i);
		foreach (string fx in new[] { "HIT/HIT_Debris_Blue_Jar", "HIT/HIT_Debris_Red_Jar", "HIT/HIT_Debris_Wood", "TEXT/EFFECT_TEXT_GREAT", "TEXT/EFFECT_TEXT_GOOD", "TEXT/EFFECT_TEXT_BAD" })
			Engine.RegisterAsset("Effect/" + fx, () => Obj(fx.Substring(fx.IndexOf('/') + 1), null, typeof(ParticleSystem)));
	}

	/// <summary>
	/// The clip name is the last path segment. "Character/Animation/Lion/kick" gives "kick" with
	/// length 0.45, which matches the Name entry Animated puts in AnimList.
	/// </summary>
	static void Clip(string path, float length) { Engine.RegisterAsset(path, () => new AnimationClip { name = path.Substring(path.LastIndexOf('/') + 1), length = length }); }
	/// <summary>
	/// Each sound is an object named after its last path segment with an empty AudioSource.
	/// </summary>
	static void Sound(string path) { Engine.RegisterAsset(path, () => Obj(path.Substring(path.LastIndexOf('/') + 1), null, typeof(AudioSource))); }
	/// <summary>
	/// Textures are blank 64×64, named after their last path segment.
	/// </summary>
	static void Tex(string path) { Engine.RegisterAsset(path, () => new Texture2D(64, 64) { name = path.Substring(path.LastIndexOf('/') + 1) }); }

	/// <summary>A character: CharacterManager + AnimationController on the root, a box collider 3 m
	/// tall (it also reaches coins arched over holes), the body, the pick-up point and the effects.</summary>
	static GameObject CharacterRig(string name)
	{
		GameObject go = Obj(name, null, typeof(CharacterManager), typeof(AnimationController));
		// Animated finds the AnimationController that Obj just added on this root.
		Animated(go, name, CharacterClips);
		BoxCollider box = Add<BoxCollider>("Collider", go);
		box.center = new Vector3(0f, 1.5f, 0f);
		// The collider spans y 0 to 3 in its child. The body box spans y 0 to 2, so the collider
		// reaches 1 m above the body.
		box.size = new Vector3(0.8f, 3f, 0.8f);
		Box<SkinnedMeshRenderer>("Body", go, new Vector3(0.8f, 2f, 0.8f), new Vector3(0f, 1f, 0f));
		CharacterManager cm = go.GetComponent<CharacterManager>();
		cm.m_char_pos = Obj("Pos", go, typeof(PositionDummy)).transform;
		// The foot transform is the collider child at the rig's local origin.
		cm.m_char_foot_tr = box.transform;
		cm.Tr_effectPos = Obj("Tr_effectPos", go).transform;
		// Effects are placed 1 m up and 0.5 m ahead of the character's origin.
		cm.Tr_effectPos.localPosition = new Vector3(0f, 1f, 0.5f);
		foreach (string fx in CharacterEffects) Effect(fx, go);
		return go;
	}

	/// <summary>A road piece: ObjectInfo (T) width 4 and the given length along the run, with its box.</summary>
	static T Piece<T>(string name, float length) where T : ObjectInfo
	{
		GameObject go = Obj(name, null, typeof(T));
		T info = go.GetComponent<T>();
		info.planeXZ_Width = 4f;
		// The width is always 4 to match the road. The length runs along the run and becomes
		// planeXZ_Height. The box is 0.2 m thick with its top at y 0.
		info.planeXZ_Height = length;
		Box<MeshRenderer>("Mesh", go, new Vector3(4f, 0.2f, length), new Vector3(0f, -0.1f, 0f));
		return info;
	}

	static GameObject Tile(string name, enMC_THEME_TYPE theme, float length)
	{
		ObjectInfo_MapCell info = Piece<ObjectInfo_MapCell>(name, length);
		info.type = theme;
		return info.gameObject;
	}

	/// <summary>An obstacle with its trigger child. A hole is a whole 10 m road piece; the others
	/// are shifted 2 m along the cell (planeXZ_Height), forward or back.</summary>
	static GameObject Obstacle(enOBSTACLE_TYPE type, enOBSTACLE_ACTION_TYPE act, enOBSTACLE_WARN_TYPE warn, float x, float w, bool hole)
	{
		// A hole gets a full 10 m piece with its mesh. Any other obstacle is a bare object named
		// after its type, with no mesh, and its planeXZ_Height is then cut to 2.
		ObjectInfo_Obstacle info = hole ? Piece<ObjectInfo_Obstacle>(type.ToString(), 10f) : Add<ObjectInfo_Obstacle>(type.ToString(), null);
		info.obs_type = type;
		if (!hole) info.planeXZ_Height = 2f;
		GameObject trigger = Obj("Trigger", info.gameObject, typeof(BoxCollider), typeof(ObstacleCollision));
		// The trigger is centered 1 m up and is 2 m tall, so it covers y 0 to 2. It is 2 m deep
		// for holes and 1 m otherwise. OBS_HALF_BROKEN_LEFT (x -1.15, w 1.7) covers x -2.0 to
		// -0.3, half of the -2..2 road.
		trigger.transform.localPosition = new Vector3(x, 1f, 0f);
		BoxCollider box = trigger.GetComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(w, 2f, hole ? 2f : 1f);
		ObstacleCollision oc = trigger.GetComponent<ObstacleCollision>();
		oc.ObsActionType = act;
		oc.ObsWarnType = warn;
		return info.gameObject;
	}

	/// <summary>A jar or enemy to punch or kick: judged by distance to the pivot, no physics.</summary>
	static GameObject HitObstacle(string name, enOBSTACLE_TYPE type, enEFFECT_TYPE effect)
	{
		GameObject go = Obj(name, null, typeof(ObjectInfo_Obstacle), typeof(ObstacleCollision_HitItem));
		go.GetComponent<ObjectInfo_Obstacle>().obs_type = type;
		// The hit target takes 2 m along the cell like the other non-hole obstacles. No collider
		// is added here.
		go.GetComponent<ObjectInfo_Obstacle>().planeXZ_Height = 2f;
		ObstacleCollision_HitItem hit = go.GetComponent<ObstacleCollision_HitItem>();
		hit.ObsWarnType = enOBSTACLE_WARN_TYPE.WARNING;
		hit.EffectType = effect;
		Obj("TargetOn", go, typeof(TargetOn));
		// The hit point is 1 m above the origin, and the 1 m cube below rests on y 0.
		Obj("HitPoint", go, typeof(PositionDummy)).transform.localPosition = new Vector3(0f, 1f, 0f);
		Box<MeshRenderer>("Mesh", go, Vector3.one, new Vector3(0f, 0.5f, 0f));
		return go;
	}

	/// <summary>A coin: the shared material ItemManager retextures per praise level, the pick-up point, the get effect.</summary>
	static GameObject Coin()
	{
		GameObject go = Obj("ItemPoint", null, typeof(ItemPoint));
		// The coin is a flat 0.5 × 0.5 × 0.1 box centered on the origin. Its material uses the
		// built-in "Diffuse" shader.
		Box<MeshRenderer>("Coin", go, new Vector3(0.5f, 0.5f, 0.1f), Vector3.zero).GetComponent<MeshRenderer>().material = new Material(Shader.Find("Diffuse"));
		Obj("Point", go, typeof(PositionDummy));
		Effect("Effect_GetPoint", go);
		return go;
	}

	/// <summary>A power-up floating at jump height: its trigger reaches down to the runner's box.</summary>
	static GameObject SpecialItem(Type type)
	{
		GameObject go = Obj(type.Name, null, type, typeof(BoxCollider));
		BoxCollider box = go.GetComponent<BoxCollider>();
		box.isTrigger = true;
		// The trigger is 5 m tall and centered 1.2 m below the item, so it reaches from 3.7 m
		// below the item to 1.3 m above it.
		box.center = new Vector3(0f, -1.2f, 0f);
		box.size = new Vector3(1.6f, 5f, 1.6f);
		Box<MeshRenderer>("Mesh", go, Vector3.one, Vector3.zero);
		Obj("Point", go, typeof(PositionDummy));
		return go;
	}

	/// <summary>The older in-game HUD (MainInGame_GUI + ResultDialogBox_GUI) with the "Panel" children it looks up.</summary>
	static void LegacyInGameGui(GameObject ui)
	{
		// Both legacy scripts share one object. The "Panel" objects are siblings of it under the
		// UI root, not its children.
		Obj("MainInGame_GUI", ui, typeof(MainInGame_GUI), typeof(ResultDialogBox_GUI));
		GameObject panel = Obj("Panel", ui);
		foreach (string name in new[] { "DisplayCtrl", "Score_Ctrl", "DragonBall_Ctrl" }) Obj(name, panel);
		foreach (string name in new[] { "Btn_Attack", "Btn_Pause" }) Sprite(name, panel, name.ToLowerInvariant());
		GameObject pause = Obj("DialogBoxPause", panel);
		foreach (string name in new[] { "Btn_Resume", "Btn_ReStart", "Btn_ExitGoMainMenu" }) Sprite(name, pause, name.ToLowerInvariant()).AddComponent<UIButton>();
		GameObject result = Obj("DialogBoxResult", panel);
		foreach (string name in new[] { "Btn_RsReStart", "Btn_RsGoMainMenu" }) Sprite(name, result, name.ToLowerInvariant()).AddComponent<UIButton>();
	}
}
