/*
 * Builds the game's scenes in code. Register gives World one builder for each of three scene
 * names, and each builder makes the objects its scripts look up and then wires them by setting the
 * scripts' public fields. Objects grow through a chain of helpers: Thing names and places one,
 * Shown adds a SpriteRenderer whose sprite has the same name, Button adds a solid BoxCollider, and
 * Trigger adds a trigger box. Sprites, sounds and clips are new placeholder objects that carry
 * only a name, and clips also a length. GeneralMenu builds the menu screens, and Level builds one
 * playable level and is told which level follows it.
 */
using UnityEngine;

/// <summary>
/// The host's part of the game's scenes: builds in code the fewest objects that the scripts look up,
/// named as they name them, with blank placeholder sprites, sounds and clips.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		World.Register("generalMenu", GeneralMenu);
		// Both levels share one builder. The argument is the next level's name, which goes to the
		// results and pause menus' MenuPause as nextLevelName, so SecondLevel passes null.
		World.Register("FirstLevel", () => Level("SecondLevel"));
		World.Register("SecondLevel", () => Level(null));
	}

	static GameObject Thing(string name, float x, float y, float z = 0, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		// The parent is set before the position so that x, y and z are taken relative to it. The
		// stub's parent setter keeps the world position, so setting the parent afterwards would
		// leave them as world coordinates.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>An object with a sprite of its own name.</summary>
	static GameObject Shown(string name, float x, float y, float z = 0, GameObject parent = null)
	{
		GameObject g = Thing(name, x, y, z, parent);
		// The sprite's name is the object's name, which the player's show command prints.
		g.AddComponent<SpriteRenderer>().sprite = Art(name);
		return g;
	}

	/// <summary>A shown object a ray can hit.</summary>
	static GameObject Button(string name, float x, float y, float z = 0, GameObject parent = null, float width = 1, float height = 0.6f)
	{
		GameObject g = Shown(name, x, y, z, parent);
		g.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
		return g;
	}

	static Sprite Art(string name) { return new Sprite { name = name }; }
	static AudioClip Sound(string name) { return new AudioClip { name = name }; }
	static AnimationClip Clip(string name, float length) { return new AnimationClip { name = name, length = length }; }

	static GameObject Camera(string name, float x, float y, float size)
	{
		// At z -10 the camera lies behind every object built here, all of which sit between z -6
		// and 6, along the +z direction of the stub's rays.
		GameObject g = Thing(name, x, y, -10);
		// orthographicSize is half the view height. A size of 2.4 gives a view 4.8 high and, on
		// the stub's 800 by 480 screen, 8 wide.
		g.AddComponent<Camera>().orthographicSize = size;
		g.AddComponent<AudioListener>();
		return g;
	}

	/// <summary>The sounds object with its two sources: effects and the wheel.</summary>
	static GameObject Sounds()
	{
		GameObject g = Thing("Sonidos", 0, 0);
		g.tag = "Sonidos";
		Sonidos s = g.AddComponent<Sonidos>();
		s.button = Sound("button"); s.levelFailed = Sound("levelFailed"); s.caidaObjetos = Sound("caidaObjetos");
		s.golpeo = Sound("golpeo"); s.madera = Sound("madera"); s.rueda = Sound("rueda"); s.finalOK = Sound("finalOK");
		s.progresoInicio = Sound("progresoInicio"); s.agarraSuelta = Sound("agarraSuelta"); s.carrito = Sound("carrito");
		g.AddComponent<AudioSource>();
		g.AddComponent<AudioSource>();
		return g;
	}

	/// <summary>Cameras: 0 loading, 1 main menu, 2 level select, 3 sub-levels, each over its own part.</summary>
	static void GeneralMenu()
	{
		// Each camera watches its own patch, 20 units from the next: loading at (0, 20), main menu
		// at (20, 0), level select at (0, 0) and sub-levels at (40, 0). With views of 8 by 4.8,
		// none of them overlap. CameraSwitch receives them in this order.
		GameObject[] cameras = { Camera("LoadingCamera", 0, 20, 2.4f), Camera("MainMenuCamera", 20, 0, 2.4f),
			Camera("LevelSelectCamera", 0, 0, 2.4f), Camera("SubLevelsCamera", 40, 0, 2.4f) };
		Sounds();

		GameObject loading = Shown("LoadingCarrito", 0, 20);
		loading.AddComponent<Animation>();
		// The clip has no curves, so an Animation playing it moves nothing and stops once its time
		// reaches 2.
		loading.AddComponent<PlayAnimation>().clip = Clip("loading", 2);

		GameObject cameraSwitch = Thing("CameraSwitch", 0, 0);
		CameraSwitch switcher = cameraSwitch.AddComponent<CameraSwitch>();
		switcher.cameras = cameras;
		switcher.shortcuts = new string[0];
		cameraSwitch.AddComponent<KeyListenerMainMenu>();
		cameraSwitch.AddComponent<MainMenuListener>().loading = loading;

		GameObject play = Button("Play", 18.5f, 1.7f, 0, null, 2, 1);
		// The 2 by 1 box scales with the object. Its half-width is 2 × 0.708 / 2 ≈ 0.71 and its
		// half-height ≈ 0.35, so the stub's Contains accepts points only within those distances of
		// (18.5, 1.7).
		play.transform.localScale = new Vector3(0.7084398f, 0.7084414f, 1);
		play.AddComponent<MainMenuButtons>();
		Button("Exit", 21.5f, 1.7f, 0, null, 2, 1);
		// The pressed look is a separate object at the same x and y, 0.1 further along z, with its
		// renderer off. The script gets that renderer.
		Button("PlayNoPress", 18.5f, -1, 0, null, 2, 1).AddComponent<PlayPress>().spritePress = Pressed("PlayPress", 18.5f, -1);
		Button("ExitNoPress", 21.5f, -1, 0, null, 2, 1).AddComponent<ExitGame>().spritePress = Pressed("ExitPress", 21.5f, -1);
		Button("LogoObdeRo", 17.5f, -2).AddComponent<ObdeRo>();
		Button("Compartir", 22.5f, -2).AddComponent<ShareFacebook>();
		GameObject promo = Shown("PromoSprite", -50, -8, -5.2f);
		promo.tag = "PromoSprite";
		promo.AddComponent<CloseAppPromo>();
		// As a child of the promo, ClosePromo lands at (-47, -6.2). Like the promo itself, it lies
		// outside every menu camera's view.
		Button("ClosePromo", 3, 1.8f, -0.1f, promo, 0.6f, 0.6f);

		GameObject container = Thing("LevelsContainer", 0, 0.5f);
		string[] levels = { "FirstLevel", "SecondLevel", "ThirdLevel" };
		for (int i = 0; i < levels.Length; i++)
			Button(levels[i], 2.5f * (i - 1), 0, 0, container, 2, 2);
		// The Sensor is a 0.4 by 0.4 trigger at the middle level's spot, 1 further along z, with a
		// Rigidbody that has no gravity.
		GameObject sensor = Trigger(Thing("Sensor", 0, 0.5f, 1), 0.4f, 0.4f);
		sensor.AddComponent<Rigidbody>().useGravity = false;
		sensor.AddComponent<SensorCollider>();
		container.AddComponent<LevelsContainerMove>().sensor = sensor.transform;
		// The two stops at x ±5.5 lie beyond the level-select view, which spans x -4 to 4.
		Button("TopeLeft", -5.5f, 0.5f, 0, null, 1, 2);
		Button("TopeRight", 5.5f, 0.5f, 0, null, 1, 2);
		Thing("Primero", -2.5f, -2);
		Thing("Tercero", 2.5f, -2);
		Thing("LevelButtons", 0, -1.6f).AddComponent<SuperNivelsButtons>().container = container.transform;
		Button("Back", -3.3f, -2);

		Button("PrimerSubNivel", 38.5f, 0.5f, 0, null, 2, 2);
		SubNivelsButon second = Button("SegundoSubNivel", 41.5f, 0.5f, 0, null, 2, 2).AddComponent<SubNivelsButon>();
		second.flag = true;
		second.secondL = Art("SegundoSubNivel");
		second.candado = Art("Candado");
		// Back1 sits where Back does relative to its own camera: 3.3 left of x 40, at y -2.
		Button("Back1", 36.7f, -2);
	}

	/// <summary>The pressed look of a button, hidden until pressed.</summary>
	static SpriteRenderer Pressed(string name, float x, float y)
	{
		SpriteRenderer s = Shown(name, x, y, 0.1f).GetComponent<SpriteRenderer>();
		s.enabled = false;
		return s;
	}

	/// <summary>A level: the truck with its freight slots, three pieces worth 40, 40 and 60, the road to
	/// the crane, the controls riding on the camera, the results and pause menus.</summary>
	static void Level(string nextLevel)
	{
		// One end-of-level x of 20 goes to both controls, the car controller and the camera
		// follower, so changing it here keeps them in agreement.
		const float end = 20;
		Sounds().AddComponent<ProgresoI>();
		GameObject admob = Thing("Admob", 0, 0);
		admob.tag = "Admob";
		admob.AddComponent<admobScript>();

		GameObject construct = Camera("ConstructCamera", 4.57905f, 2.472779f, 2.433523f);
		// Both cameras share one position and size. The Go button lists ConstructCamera first, and
		// each camera gets its own pause-menu anchor further down.
		GameObject main = Camera("MainCamera", 4.57905f, 2.472779f, 2.433523f);
		foreach (string control in new[] { "CtrlLeft", "CtrlRight" })
			Button(control, control == "CtrlLeft" ? -3.3f : 3.3f, -1.7f, 5, main, 1, 0.8f).AddComponent<MoveCarByButtonTouch>().posCarToEndLevel = end;
		// Pause lands at about (8.08, 4.47), near the top-right corner of that view, which reaches
		// x 8.64 and y 4.91.
		Button("Pause", 3.5f, 2, 5, main, 0.6f, 0.6f).AddComponent<PauseeeTest>();

		GameObject car = Shown("CarBody", 3, 1);
		car.AddComponent<BoxCollider>().size = new Vector3(3.2f, 0.8f, 1);
		Rigidbody body = car.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.mass = 5;
		CarController controller = car.AddComponent<CarController>();
		GameObject front = Shown("WheelFront", 1.1f, -0.5f, -0.1f, car), back = Shown("WheelBack", -1.1f, -0.5f, -0.1f, car);
		controller.WColForward = new[] { front.AddComponent<WheelCollider>() };
		controller.WColBack = new[] { back.AddComponent<WheelCollider>() };
		controller.wheelsF = new[] { front.transform };
		controller.wheelsB = new[] { back.transform };
		controller.emiterBack = Thing("EmitterBack", -1.8f, -0.3f, 0, car).AddComponent<ParticleSystem>();
		controller.emiterFront = Thing("EmitterFront", 1.8f, -0.3f, 0, car).AddComponent<ParticleSystem>();
		// ParticleSystem starts with emission on, so both emitters are switched off here.
		controller.emiterBack.enableEmission = controller.emiterFront.enableEmission = false;
		controller.posCarToEndLevel = end;

		movement follow = main.AddComponent<movement>();
		follow.objetive = car.transform;
		follow.SegundoPlano = Shown("SegundoPlano", 4.5f, 2.5f, 5).GetComponent<SpriteRenderer>();
		follow.TercerPlano = Shown("TercerPlano", 4.5f, 2.5f, 6).GetComponent<SpriteRenderer>();
		follow.Terrenos = new Transform[0];
		follow.scaleFactorForSprite = 100;
		follow.posCarToEndLevel = end;

		GameObject puff = Shown("Puff", 0, 0);
		puff.AddComponent<Puff>();
		World.MakePrefab(puff);
		GameObject lost = Shown("LostPoints", 0, 0, -1);
		lost.AddComponent<Rigidbody>().useGravity = false;
		lost.AddComponent<Point>();
		// LostPoints has no parent and sits at x 0, y 0, so its two digits go to its local x 0 and
		// 0.4.
		Digits(lost.AddComponent<ShowNumber>(), lost, 2).Stars = new SpriteRenderer[0];
		World.MakePrefab(lost);

		Transform ok = Shown("OK", 0, 0, -2).transform;
		Shown("Indicator", 5, 3, -1).AddComponent<Indicator>();
		string[] pieces = { "Box1", "Box2", "Plank" };
		Vector3[] starts = { new Vector3(6, 1.5f), new Vector3(7, 1.5f), new Vector3(6.5f, 3.2f) };
		for (int i = 0; i < pieces.Length; i++)
		{
			int length = pieces[i] == "Plank" ? 2 : 1;
			// The plank's trigger is 1.1 high and spans two grid slots 0.6 apart. A box's trigger
			// is 0.5 high, like one slot.
			GameObject g = Trigger(Shown(pieces[i], starts[i].x, starts[i].y, -1), 0.5f, length == 2 ? 1.1f : 0.5f);
			g.tag = "ObjectsFreight";
			g.AddComponent<Rigidbody>().useGravity = false;
			ObjectsFreight freight = g.AddComponent<ObjectsFreight>();
			freight.puff = puff;
			freight.lostPoints = lost;
			freight.imgOK = ok;
			freight.length = length;
			// For example, a box of length 1 gets 20 + 20 = 40, and the plank of length 2 gets 20
			// + 40 = 60.
			freight.valuePoints = 20 + 20 * length;
			freight.pieceName = pieces[i];
		}

		GameObject grid = Thing("ObjectsGrid", 2.5f, 1.9f);
		grid.AddComponent<HideDelegate>();
		// Relative to the grid at (2.5, 1.9), the slots fall at world (1.9, 1.9) and (1.9, 2.5),
		// stacked, and at (3.1, 1.9) and (3.7, 1.9), side by side. All are above the car's box,
		// whose top is at y 1.4.
		foreach (Vector3 slot in new[] { new Vector3(-0.6f, 0), new Vector3(-0.6f, 0.6f), new Vector3(0.6f, 0), new Vector3(1.2f, 0) })
			Trigger(Thing("ObjectCollider", slot.x, slot.y, 0.5f, grid), 0.5f, 0.5f);
		Trigger(Thing("RotateColliderV", -0.6f, 0.3f, 0.5f, grid), 0.2f, 0.2f);
		// Each rotate trigger sits between a pair of slots: V at (1.9, 2.2) between the stacked
		// slots, and H at (3.4, 1.9) between the side-by-side ones.
		Trigger(Thing("RotateColliderH", 0.9f, 0, 0.5f, grid), 0.2f, 0.2f);

		StarPhysicGame go = Button("Go", 6.8f, 4.3f, -1).AddComponent<StarPhysicGame>();
		go.cameras = new[] { construct, main };
		go.shortcuts = new string[0];
		go.obj = car.transform;

		// The ground is one solid box 80 wide, centred at x 30, so it runs from x -10 to 70 with
		// its top at y -0.2.
		Button("TerrainPiece", 30, -0.5f, 0, null, 80, 0.6f);
		Button("MaderaRose", 12, 1, 0, null, 0.4f, 0.6f).AddComponent<MaderaRose>();
		Shown("PuenteDeslizanteSimple", 15, 0.5f).tag = "PuenteDeslizanteSimple";
		Shown("Pendulo", 17, 2.5f).tag = "Pendulo";
		Shown("GruaBarra", 23, 5.5f);
		controller.correderaGrua = Shown("Corredera", 23, 5.3f).transform;
		controller.soga = Shown("Soga", 23, 4.9f).transform;
		GameObject crane = Shown("Grua", 23, 4.5f);
		// The hook stops just above the truck: the stand-in has no contacts, so the grip is a `move`
		// of the truck onto it.
		Button("GruaPiece", 0, -1.05f, 0, crane, 0.4f, 0.2f);
		controller.grua = crane.transform;

		// The results menu sits at (-50, 0), with Reload at (-50, -1.2) and BackMenu at (-51.5,
		// -1.2). The hidden NextLevel button completes that row at (-48.5, -1.2).
		GameObject results = Menu("GameResults", -50, 0, true, nextLevel, new Vector3(0, -1.2f), new Vector3(-1.5f, -1.2f));
		// With ShowFinalLevelScore at local (-0.4, 0.8), its three digits sit at local x -0.4, 0
		// and 0.4 under the results menu.
		ShowNumber score = Digits(Thing("ShowFinalLevelScore", -0.4f, 0.8f, -0.1f, results).AddComponent<ShowNumber>(), results, 3);
		score.Stars = new SpriteRenderer[3];
		for (int i = 0; i < 3; i++)
			score.Stars[i] = Shown("Star" + (i + 1), 0.8f * (i - 1), 1.5f, -0.1f, results).GetComponent<SpriteRenderer>();
		foreach (SpriteRenderer star in score.Stars)
			star.sprite = Art("StarGray");
		score.starYellow = Art("StarYellow");
		score.starGray = Art("StarGray");
		score.CompleteLevel = Art("CompleteLevel");
		score.IncompleteLevel = Art("IncompleteLevel");
		score.nextLevelButton = Button("NextLevel", 1.5f, -1.2f, -0.1f, results);
		score.nextLevelButton.renderer.enabled = false;
		score.nextLevelButton.collider.enabled = false;
		Shown("LevelCompleted", 0, 2.1f, -0.1f, results).tag = "LevelCompletedTag";
		// The results' MenuPause answers these buttons too: it acts on any hit by name.
		Menu("FailedLevelMenu", -50, 10, false, null, new Vector3(0, -1.2f), new Vector3(-1.5f, -1.2f));

		// The pause menu's three buttons stand 0.8 apart at local x 1.5: Resume at y 0.8, Reload
		// at 0 and BackMenu at -0.8.
		GameObject pause = Menu("MenuPause", 0, 0, true, nextLevel, new Vector3(1.5f, 0), new Vector3(1.5f, -0.8f));
		Button("Resume", 1.5f, 0.8f, -0.1f, pause);
		World.MakePrefab(pause);
		GameObject tapa = Thing("Tapa", 0, 0);
		// The inner box, 8.2 by 5, is slightly larger than the level camera's view of 8.11 by
		// 4.87.
		Button("Tapa", 0, 0, 0.5f, tapa, 8.2f, 5);
		World.MakePrefab(tapa);

		KeyListener keys = Thing("KeyListener", 0, 0).AddComponent<KeyListener>();
		keys.menu = pause;
		keys.tapa = tapa;
		keys.menuPosCamera0 = Thing("MenuPosCamera0", 0, 0, 4, main);
		// Each anchor is a camera's child at local z 4, so it sits at world z -6. With the stub's
		// Transform, it moves whenever its camera moves.
		keys.menuPosCamera1 = Thing("MenuPosCamera1", 0, 0, 4, construct);
		keys.clips = new[] { Clip("MenuPauseConstruct", 0.5f), Clip("MenuPauseMain", 0.5f) };
	}

	static GameObject Trigger(GameObject g, float width, float height)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1);
		box.isTrigger = true;
		return g;
	}

	/// <summary>A menu with its clip, the Reload and BackMenu buttons, and a MenuPause if asked.</summary>
	static GameObject Menu(string name, float x, float y, bool script, string nextLevel, Vector3 reload, Vector3 backMenu)
	{
		GameObject g = Shown(name, x, y, -3);
		g.AddComponent<Animation>().clip = Clip(name, 0.5f);
		if (script)
			g.AddComponent<MenuPause>().nextLevelName = nextLevel;
		Button("Reload", reload.x, reload.y, -0.1f, g);
		Button("BackMenu", backMenu.x, backMenu.y, -0.1f, g);
		return g;
	}

	/// <summary>The digit renderers and the ten digit sprites of a number display.</summary>
	static ShowNumber Digits(ShowNumber number, GameObject parent, int count)
	{
		number.figuresToShow = new SpriteRenderer[count];
		for (int i = 0; i < count; i++)
			number.figuresToShow[i] = Shown("Digit" + i, number.transform.localPosition.x + 0.4f * i, number.transform.localPosition.y, -0.2f, parent).GetComponent<SpriteRenderer>();
		number.figure0 = Art("0"); number.figure1 = Art("1"); number.figure2 = Art("2"); number.figure3 = Art("3"); number.figure4 = Art("4");
		number.figure5 = Art("5"); number.figure6 = Art("6"); number.figure7 = Art("7"); number.figure8 = Art("8"); number.figure9 = Art("9");
		return number;
	}
}
