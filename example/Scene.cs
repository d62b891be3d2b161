// Does the engine's part that a Unity scene would: builds the scene objects and the prefabs that
// the scripts use, as blank placeholders (no art: empty sprites and named sound clips), with the
// inspector values that they need.
using UnityEngine;

public static class Scene
{
	static readonly float[] s_buttonRows = { 4.0f, 4.5f, -4.0f, -4.5f };
	static int s_nextButtonSlot;
	static GameObject[] s_digits;

	/// <summary>Serves the prefabs, loads the scene (camera, GameManager and the two plugins' objects) and
	/// runs the first frame, where the scripts start.</summary>
	public static void Build()
	{
		s_digits = new GameObject[10];
		for (int i = 0; i < 10; i++) s_digits[i] = new GameObject(i.ToString());

		Resources.Add("Prefabs/UI/InGameUI", InGameUI());
		foreach (string suffix in new[] { "", "_FR" })
		{
			s_nextButtonSlot = 0;
			foreach (GameObject ui in new[] { StartUI(), UIScreen("ResetLevelUI"), PauseUI(), ScoreUI(), RateUI() })
			{
				ui.name += suffix;
				Resources.Add("Prefabs/UI/" + ui.name, ui);
			}
		}

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Engine.Load(camera);

		GameObject manager = new GameObject("GameManager");
		Sound(manager, "Music").loop = true;
		GameManager gameManager = manager.AddComponent<GameManager>();
		gameManager.m_displayScoreDelay = 1f;
		gameManager.m_buttonUpAudio = Clip("ButtonUp");
		gameManager.m_levelResetAudio = Clip("LevelReset");
		gameManager.m_levelOverAudio = Clip("GameOver");
		gameManager.m_newHiScoreAudio = Clip("NewHiScore");
		gameManager.m_medalAchievedAudio = Clip("Medal");
		gameManager.m_levelPrefab = Level();
		Engine.Load(manager);

		GameObject mobileSocial = new GameObject("MobileSocialPlugin");
		mobileSocial.AddComponent<MobileSocialPlugin>();
		Engine.Load(mobileSocial);

		GameObject socialGaming = new GameObject("SocialGamingPlugin");
		socialGaming.AddComponent<SocialGamingPlugin>();
		Engine.Load(socialGaming);
		Engine.Frame(Commands.FrameTime);
	}

	static GameObject Level()
	{
		GameObject level = new GameObject("Level");

		GameObject monster = Child(level, "Monster");
		monster.transform.position = new Vector3(-1.5f, -1.5f, 0f);
		monster.AddComponent<Collider2D>();
		Sound(monster, "Jump");
		MonsterBehaviour behaviour = monster.AddComponent<MonsterBehaviour>();
		behaviour.m_animator = monster.AddComponent<Animator>();
		behaviour.m_animator.SetBool(Animator.StringToHash("Idle"), true);
		behaviour.m_fireRingAnimator = Child(monster, "FireRing").AddComponent<Animator>();
		behaviour.m_particleSystem = Child(monster, "Particles").AddComponent<ParticleSystem>();
		behaviour.m_gravity = 3f;
		behaviour.m_gravityDelay = 0.1f;
		behaviour.m_rotateDelay = 0.3f;
		behaviour.m_maxVelocity = 6f;
		behaviour.m_jumpVelocity = 4f;
		behaviour.m_hitFallDelay = 0.3f;
		behaviour.m_obstacleAudio = Clip("Point");
		behaviour.m_levelUpAudio = Clip("LevelUp");
		behaviour.m_collisionAudio = Clip("Hit");
		behaviour.m_inFireAudio = Clip("Burn");

		GameObject scrolling = Child(level, "Scrolling");
		ScrollingGround ground = scrolling.AddComponent<ScrollingGround>();
		ground.m_groundPrefab = new GameObject("Ground");
		ground.m_groundPrefab.transform.position = new Vector3(0f, -4.5f, 0f);
		ground.m_groundPrefab.AddComponent<Rigidbody2D>();
		ground.m_groundPrefab.AddComponent<Collider2D>();
		ground.m_scrollingSpeed = -2f;
		ScrollingObstacle obstacles = scrolling.AddComponent<ScrollingObstacle>();
		obstacles.m_obstacleSpacing = 2f;
		obstacles.m_obstaclePrefab = Tower("Tower", 1.32f, 0f);
		obstacles.m_specialObstaclePrefab1 = Tower("PatrolTower", 1.32f, 1f);
		obstacles.m_specialObstaclePrefab2 = Obstacle("FireTower");
		obstacles.m_specialObstaclePrefab2.tag = "Fire";
		obstacles.m_specialObstaclePrefab2.AddComponent<FireTowerObstacleBehaviour>();
		obstacles.m_specialObstaclePrefab3 = Tower("LargeTower3", 2.68f, 0f);
		obstacles.m_specialObstaclePrefab4 = Tower("LargeTower4", 3.36f, 0f);
		return level;
	}

	static GameObject Tower(string name, float width, float patrolSpeed)
	{
		GameObject tower = Obstacle(name);
		TowerObstacleBehaviour behaviour = tower.AddComponent<TowerObstacleBehaviour>();
		behaviour.m_obstacleWidth = width;
		behaviour.m_openingSize = 2f;
		behaviour.m_patrolSpeed = patrolSpeed;
		return tower;
	}

	// An obstacle with its collider and, in its opening, the "Spacing" trigger that scores.
	static GameObject Obstacle(string name)
	{
		GameObject obstacle = new GameObject(name);
		obstacle.AddComponent<Rigidbody2D>();
		obstacle.AddComponent<Collider2D>();
		GameObject spacing = Child(obstacle, "Spacing");
		spacing.tag = "Spacing";
		spacing.AddComponent<Collider2D>().size = new Vector2(0.2f, 2f);
		return obstacle;
	}

	static GameObject StartUI()
	{
		GameObject ui = UIScreen("StartUI");
		Button(ui, "GetMoreColors", true);
		Button(ui, "Start", true);
		Button(ui, "Rank", true);
		CheckBox(ui, "MusicEnabled");
		CheckBox(ui, "SoundEnabled");
		GameObject monster = Child(ui, "Monster");
		monster.AddComponent<Animator>();
		monster.AddComponent<UIMonsterColor>().m_colorID = 1;
		return ui;
	}

	static GameObject InGameUI()
	{
		GameObject ui = UIScreen("InGameUI");
		Number(ui, "InGameScore", false);
		Button(ui, "Pause", true);
		return ui;
	}

	static GameObject PauseUI()
	{
		GameObject ui = UIScreen("PauseUI");
		Button(ui, "Resume", false);
		Button(ui, "MainMenu", false);
		return ui;
	}

	static GameObject ScoreUI()
	{
		GameObject ui = UIScreen("ScoreUI");
		GameObject score = Child(ui, "Score");
		foreach (string badge in new[] { "NewScore", "MedalBronze", "MedalSilver", "MedalGold" }) Child(score, badge).SetActive(false);
		Number(score, "Score", true);
		Number(score, "HiScore", true);
		foreach (string button in new[] { "Retry", "MainMenu", "ShareFacebook", "ShareTwitter", "Rank" }) Button(ui, button, true);
		return ui;
	}

	static GameObject RateUI()
	{
		GameObject ui = UIScreen("RateUI");
		foreach (string button in new[] { "Rate", "Later", "NoThanks" }) Button(ui, button, false);
		return ui;
	}

	// UI prefabs are saved inactive; GameManager shows them.
	static GameObject UIScreen(string name)
	{
		GameObject ui = new GameObject(name);
		ui.SetActive(false);
		return ui;
	}

	// Each button of a language's screens has a place of its own, clear of the monster's column
	// and of the obstacles' heights.
	static GameObject Clickable(GameObject parent, string name)
	{
		GameObject go = Child(parent, name);
		go.tag = "UI";
		go.transform.position = new Vector3(s_nextButtonSlot % 5 * 0.5f, s_buttonRows[s_nextButtonSlot / 5], 0f);
		go.AddComponent<Collider2D>().size = new Vector2(0.4f, 0.4f);
		s_nextButtonSlot++;
		return go;
	}

	static void Button(GameObject parent, string name, bool isPausable)
	{
		Clickable(parent, name).AddComponent<SpriteButtonBehaviour>().m_isPausable = isPausable;
	}

	static void CheckBox(GameObject parent, string name)
	{
		GameObject go = Clickable(parent, name);
		go.AddComponent<SpriteRenderer>();
		SpriteCheckBoxBehaviour checkBox = go.AddComponent<SpriteCheckBoxBehaviour>();
		checkBox.m_checkboxKey = name;
		checkBox.m_onSprite = new Sprite { name = "on" };
		checkBox.m_offSprite = new Sprite { name = "off" };
	}

	static void Number(GameObject parent, string name, bool effects)
	{
		GameObject go = Child(parent, name);
		SpriteNumber number = go.AddComponent<SpriteNumber>();
		number.m_numberOfDigits = 3;
		number.m_center = true;
		for (int i = 0; i < 10; i++) typeof(SpriteNumber).GetField("m_" + i).SetValue(number, s_digits[i]);
		if (effects)
		{
			Sound(go, null);
			number.m_scrollEffect = true;
			number.m_scrollSpeed = 20f;
			number.m_scrollAudio = Clip("Count");
			number.m_scrollEndAudio = Clip("CountEnd");
			number.m_growEffect = true;
			number.m_growScale = 0.2f;
			number.m_growSpeed = 2f;
		}
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static AudioSource Sound(GameObject go, string clipName)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		if (clipName != null) source.clip = Clip(clipName);
		return source;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
