using UnityEngine;

/// <summary>
/// The host's part of loading the game's scene: makes every object from the game's real classes
/// and wires them as the scene does. Art is blank placeholders. Track sections are 24 units long,
/// between a floor at y = -4 and a ceiling at y = 4.
/// </summary>
public class Scene
{
	public Player player;
	public UILabel percentage;
	public Climax climax;

	public static Scene Load()
	{
		Scene scene = new Scene();
		Engine.LoadScene(scene.Build);
		return scene;
	}

	static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	static BoxCollider Box(GameObject go, string tag, float width, float height, bool isTrigger = true)
	{
		go.tag = tag;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 4);
		box.isTrigger = isTrigger;
		return box;
	}

	static T Tween<T>(GameObject go) where T : UITweener, new()
	{
		T tween = go.AddComponent<T>();
		tween.enabled = false;
		return tween;
	}

	static void Shape(GameObject go, int vertices)
	{
		go.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new Vector3[vertices] };
	}

	void Build()
	{
		NGUI_Manager ngui = new GameObject("NGUI_Manager").AddComponent<NGUI_Manager>();
		GameLogic logic = new GameObject("GameLogic").AddComponent<GameLogic>();
		AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
		audio.musicSource = audio.gameObject.AddComponent<AudioSource>();
		audio.effectSource = audio.gameObject.AddComponent<AudioSource>();
		audio.musicClip = new AudioClip();
		audio.coinClip = new AudioClip();
		audio.collisionClip = new AudioClip();
		audio.ringClips = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
		new GameObject("CustomLocalization").AddComponent<CustomLocalization>();

		// NGUI's root is scaled so that one unit is one pixel of a 1920-high screen.
		Transform ui = Make("UI Root", null, 0, 100).transform;
		ui.localScale = Vector3.one * (2f / 1920);
		ngui.gameplay.HUDCam = Make("HUDCamera", ui).AddComponent<Camera>();
		ngui.gameplay.HUDCam.orthographicSize = 1;
		ngui.windows.progress_Window = Make("ProgressWindow", ui);
		percentage = Make("Percentage", ngui.windows.progress_Window.transform).AddComponent<UILabel>();
		GameObject menu = ngui.windows.mainMenu_Window = Make("MainMenuWindow", ui);
		ngui.mainMenu.progresslider = Make("ProgressSlider", menu.transform).AddComponent<UISlider>();
		ngui.mainMenu.earnButton = Make("EarnButton", menu.transform);
		Make("CharacterPreview", menu.transform).AddComponent<Rotate>();
		Make("MenuCloud", menu.transform).AddComponent<RoundPath>();
		menu.SetActive(false);
		GameObject play = ngui.windows.gameplay_Window = Make("GameplayWindow", ui);
		ngui.gameplay.scoreLabel = Make("Score", play.transform, 0, 800).AddComponent<UILabel>();
		ngui.gameplay.coinLabel = Make("Coins", play.transform, 400, 800).AddComponent<UILabel>();
		ngui.gameplay._2xScore = Make("2xScore", play.transform, 0, 700).AddComponent<UILabel>();
		ngui.gameplay._2xScore.gameObject.SetActive(false);
		GameObject popup = Make("ScoreIndicatorParent", play.transform);
		popup.AddComponent<UIWidget>();
		ngui.gameplay.scoreIndicator_tp = Tween<TweenPosition>(popup);
		ngui.gameplay.scoreIndicator_ta = Tween<TweenAlpha>(popup);
		ngui.gameplay.scoreIndicator_ta.to = 0;
		ngui.gameplay.scoreIndicator = Make("ScoreIndicator", popup.transform).AddComponent<UILabel>();
		play.SetActive(false);
		ngui.fadeWidget = Make("Fade", ui).AddComponent<UIWidget>();
		ngui.fadeWidget.alpha = 0;

		// The ball flies along its local up, turned to the right.
		GameObject ball = Make("Player", null);
		ball.transform.rotation = Quaternion.Euler(0, 0, -90);
		player = logic.player = ball.AddComponent<Player>();
		Box(ball, "Player", 0.4f, 0.4f);
		ngui._3d.playerTrail = ball.AddComponent<TrailRenderer>();
		ngui._3d.trailParticleSys = Make("Trail", ball.transform).AddComponent<ParticleSystem>();
		player.bonusParticle = Make("BonusParticle", ball.transform);
		player.bonusParticle.SetActive(false);
		player.bonusParticleOneShot = Make("BonusOneShot", ball.transform).AddComponent<ParticleSystem>();
		ngui._3d.Cubes = new GameObject[6];
		for (int i = 0; i < ngui._3d.Cubes.Length; i++)
		{
			GameObject cube = ngui._3d.Cubes[i] = Make("Character" + i, ball.transform);
			Shape(cube, 24);
			GradientVerts gradient = cube.AddComponent<GradientVerts>();
			gradient.top = new GradientVerts.Top();
			gradient.bottom = new GradientVerts.Bottom();
			gradient.left = new GradientVerts.Left();
			gradient.right = new GradientVerts.Right();
			gradient.front = new GradientVerts.Front();
			gradient.back = new GradientVerts.Back();
			cube.AddComponent<prviewobjectRotate>();
			cube.SetActive(false);
		}
		GameObject pool = Make("RingEffects", null);
		player.expandEffect = new GameObject[4];
		for (int i = 0; i < player.expandEffect.Length; i++)
		{
			GameObject effect = player.expandEffect[i] = Make("RingEffect", pool.transform);
			effect.AddComponent<MeshRenderer>();
			RingParticle particle = effect.AddComponent<RingParticle>();
			particle.poolParent = pool;
			particle.ts = Tween<TweenScale>(effect);
			particle.tc = Tween<TweenColor>(effect);
			particle.ts.onFinished = particle.TweenScaleDone;
		}

		// The camera keeps the ball left of centre; its wall trails about a section behind.
		GameObject cam = Make("Main Camera", null, 1.5f, 0, -10);
		ngui.gameplay.Maincam = cam.AddComponent<Camera>();
		CamFollow follow = cam.AddComponent<CamFollow>();
		follow.Player = ball.transform;
		follow.XFollow = true;
		cam.AddComponent<ScreenShot>();
		Box(Make("CameraWall", cam.transform, -25.5f, 0, 10), "Untagged", 0.2f, 1).gameObject.AddComponent<cameraWall>();
		ngui._3d.BGFastParticleSystem = Make("BGFast", cam.transform, 0, 0, 20).AddComponent<ParticleSystem>();
		BG_Shapes[] layers = new BG_Shapes[4];
		for (int i = 0; i < layers.Length; i++)
		{
			GameObject layer = Make("Layer" + i, cam.transform, 0, 0, 40 + 10 * i);
			Shape(layer, 4);
			layer.AddComponent<vertUpdate>();
			layers[i] = layer.AddComponent<BG_Shapes>();
			layers[i].speed = 0.2f * (i + 1);
		}
		ngui._3d.Par_set1 = layers[0];
		ngui._3d.Par_set2 = layers[1];
		ngui._3d.set1 = layers[2];
		ngui._3d.set2 = layers[3];
		ngui._3d.CollisionPartSys = new GameObject("CollisionParticle").AddComponent<ParticleSystem>();
		ngui._3d.coinParticle = new GameObject("CoinParticle");
		ngui._3d.coinParticle.AddComponent<ParticleSystem>();
		ngui._3d.RingMaterial = new[] { new Material() };

		HoleManager holes = new GameObject("HoleManager").AddComponent<HoleManager>();
		holes._player = player;
		holes.UppearWallMaterial = new Material();
		holes.UppearInnerMaterial = new Material();
		holes.BottomWallMaterial = new Material();
		holes.BottomInnerMaterial = new Material();
		holes.EnemyMaterial = new Material();
		holes.Sections = new GameObject[3];
		for (int i = 0; i < holes.Sections.Length; i++)
			holes.Sections[i] = Section(i);

		new GameObject("iOSBridge").AddComponent<iOSBridge>();
		new GameObject("CharacerEarnRefersh").AddComponent<CharacerEarnRefersh>();
		new GameObject("SmartLoading").AddComponent<SmartLoading>().percentageLabel = percentage;
		GameObject climaxObject = new GameObject("Climax");
		climax = climaxObject.AddComponent<Climax>();
		climax.ts = Tween<TweenScale>(climaxObject);
	}

	/// <summary>
	/// Floor, ceiling, a wall at the start, four coins and three rings.
	/// </summary>
	static GameObject Section(int index)
	{
		GameObject section = Make("Section" + index, null, 24 * index);
		Box(Make("Floor", section.transform, 12, -4.5f), "platform", 24, 1, false);
		Box(Make("Ceiling", section.transform, 12, 4.5f), "platform", 24, 1, false);
		Box(Make("SectionWall", section.transform, 1), "Untagged", 0.2f, 8);
		SectionParent parts = section.AddComponent<SectionParent>();
		parts.sb = Make("Coins", section.transform).AddComponent<SectionBonus>();
		parts.sr = Make("Rings", section.transform).AddComponent<SectionRing>();
		for (int i = 0; i < 4; i++)
			Box(Make("Coin", parts.sb.transform, 4 + 6 * i, i % 2), "coin", 0.5f, 0.5f);
		for (int i = 0; i < 3; i++)
		{
			// The centre trigger sits ahead of the thin body, so a pass meets it first; the track
			// trigger behind spans the track's height, so it is met only when the ring is missed.
			GameObject go = Make("Ring", parts.sr.transform, 7 + 6 * i);
			Box(go, "Ring", 0.5f, 8, false);
			Ring ring = go.AddComponent<Ring>();
			Tween<TweenScale>(go);
			Box(Make("FakeRng", go.transform, -1), "FakeRng", 1, 0.5f);
			ring.trackCollider = Box(Make("Track", go.transform, 2), "RingTrack", 0.5f, 20);
			GameObject render = Make("Render", go.transform);
			render.AddComponent<MeshRenderer>();
			Tween<TweenScale>(render);
			ring.Render = render.transform;
			ring.fakeShadowHigh = Make("ShadowHigh", go.transform);
			ring.fakeShadowLow = Make("ShadowLow", go.transform);
		}
		return section;
	}
}
