// The game's four scenes, built in code where Unity would load its scene files: the objects that the scripts find by name
// or are wired with, their components and the values a scene file gives them. The art is not here.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each scene name maps to the method that builds it. LoadLevel logs an error for any other
	/// name, so this must run before the first load.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["Main Menu"] = MainMenu;
		Engine.scenes["Horse Selection"] = HorseSelection;
		Engine.scenes["Gameplay"] = Gameplay;
		Engine.scenes["Store"] = StoreScene;
	}

	static void MainMenu()
	{
		Sound("HudCamera");
		Make("Facebook").AddComponent<facebook_integration>();
		GameObject hud = Make("HUDButtons");
		foreach(string name in new[] { "PlayButton", "StoreButton" })
		{
			GameObject button = Button(name, hud);
			// With DialogButton disabled, touching Play or Store raises no event until something
			// sets enabled, and the sprite is drawn at half alpha.
			button.GetComponent<DialogButton>().enabled = false;
			button.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
		}
		RateUsButtons rateUs = Make("RateUs").AddComponent<RateUsButtons>();
		rateUs.RateUsObj = Make("RateUsObj");
		rateUs.RateUsButton = Button("RateUsButton", rateUs.RateUsObj);
		rateUs.NotNowButton = Button("NotNowButton", rateUs.RateUsObj);
		rateUs.Controls = Make("Controls");
		// The rate-us script gets the Controls and the HUD buttons by reference, not by name.
		rateUs.HUDButtons = hud;
	}

	static void HorseSelection()
	{
		Sound("HudCamera");
		Sound("Main Camera");
		GameObject screen = Make("Selection");
		// Resources.Load gives a blank texture named by its path, so "show Selection/Horse" prints
		// "Horse_color_white".
		Make("Horse", screen).AddComponent<MeshRenderer>().material.mainTexture = (Texture)Resources.Load("Horse_color_white", typeof(Texture));
		SelectionClickListeners selection = screen.AddComponent<SelectionClickListeners>();
		selection.buttons = Make("Buttons");
		selection.LeftButton = Button("Left", selection.buttons);
		selection.RightButton = Button("Right", selection.buttons);
		selection.NextButton = Button("Next", selection.buttons);
		selection.BackButton = Button("Back", selection.buttons);
		selection.buybutton = Button("Buy", selection.buttons);
		selection.AjaxName = Text("AjaxName", null, "Ajax").gameObject;
		// Only Ajax's name starts shown; the Blackwind, Crisp and Swift names are built hidden.
		selection.BlackwindName = Hidden(Text("BlackwindName", null, "Blackwind").gameObject);
		selection.CrispName = Hidden(Text("CrispName", null, "Crisp").gameObject);
		selection.SwiftName = Hidden(Text("SwiftName", null, "Swift").gameObject);
		selection.Locked_banner = Make("LockedBanner");
		selection.strength = Make("Strength");
		selection.jump = Make("Jump");
		selection.BuyScreen = Make("BuyScreen");
		selection.TouchArea = Make("TouchArea");
		// Each buy box starts hidden and holds a Price child.
		selection.Horse2BuyBox = BuyBox("Horse2BuyBox");
		selection.Horse3BuyBox = BuyBox("Horse3BuyBox");
		selection.Horse4BuyBox = BuyBox("Horse4BuyBox");
		selection.UserCash = Text("UserCash", null);
	}

	static void Gameplay()
	{
		// The three lane x positions, 1.6 apart. The horse, its starting point and the camera all
		// stand on the middle one.
		float[] lanes = { 275.6f, 277.2f, 278.8f };
		GameObject horse = At(Make("Horse"), 277.2f, 14.5f, 10f);
		Make("HorseModel", horse).AddComponent<MeshRenderer>();
		horse.AddComponent<CharacterController>();
		horse.AddComponent<BoxCollider>();
		horse.AddComponent<BoxCollider>();
		horse.AddComponent<CharacterMotor>();
		Clip(horse, "horse_galloping", 0.8f, WrapMode.Loop);
		// The one-second jump clip sends OnJumpApprochingEnd to the horse's scripts in the frame
		// whose step passes 0.7 s and OnJumpAnimEnd at 0.9 s, then stops, since it plays Once.
		Clip(horse, "horse_jump", 1f, WrapMode.Once, new AnimationEvent { time = 0.7f, functionName = "OnJumpApprochingEnd" },
		     new AnimationEvent { time = 0.9f, functionName = "OnJumpAnimEnd" });
		Clip(horse, "horse_Idle", 1f, WrapMode.Loop);
		Clip(horse, "horse_death", 1f, WrapMode.Once);
		// Play stops every other clip first, so only the galloping clip runs.
		horse.animation.Play("horse_galloping");
		Sound("HUD Camera");

		PlayerClickListener player = horse.AddComponent<PlayerClickListener>();
		player.speed = 12;
		// The starting point is built at the horse's own spawn position.
		player.StartingPoint = At(Make("StartingPoint"), 277.2f, 14.5f, 10f);
		GameObject hud = Make("HUD");
		player.scoreText = Text("Score", hud);
		player.time_gameplay = Text("GameTime", hud);
		player.ScorePopup_text = Text("ScorePopup", hud);
		// The score popup is built hidden and stays hidden until a script shows it.
		Hidden(player.ScorePopup_text.gameObject);
		player.Buttons = Make("Buttons", hud);
		player.JumpButton = Button("Jump", player.Buttons);
		player.speedUpButton = Button("Speed", player.Buttons);
		player.PauseButton = Button("Pause", player.Buttons);
		// The pause screen, the game-over panel and the popups under the HUD all start hidden.
		// Their children, such as Distance, Time and Cash, are inactive with them.
		player.PauseObject = Hidden(Make("PauseScreen", hud));
		player.GameOverObj = Hidden(Make("GameOver", hud));
		player.distance_TextMesh = Text("Distance", player.GameOverObj);
		player.GameplayTime_text = Text("Time", player.GameOverObj);
		player.Usercash_text = Text("Cash", player.GameOverObj);
		player.CashIcon = Make("CashIcon", player.GameOverObj);
		player.healthBarObj = Make("HealthBar", hud);
		player.healthBarObj.AddComponent<HealthBarScript>();
		player.SpeedUpPopup = Hidden(Make("SpeedUpPopup", hud));
		Clip(player.SpeedUpPopup, "SpeedUpPopupAnim", 1f, WrapMode.Once);
		player.splash = Hidden(Make("Splash", hud));
		Clip(player.splash, "SplashScreenAnim", 1f, WrapMode.Once);
		player.healthtip = Hidden(Make("HealthTip", hud));
		player.coin_particle = Make("CoinParticle");
		player.coin_particle.AddComponent<ParticleSystem>();

		parallexScrolling track = horse.AddComponent<parallexScrolling>();
		track.xpositions = lanes;
		// Two patches; the second starts 259.22 further along z.
		track.TestEnviroment = new[] { Patch("Patch1", 0f, lanes), Patch("Patch2", 259.22f, lanes) };

		// The opponent stands in the left lane at z 300, tagged "Opponent".
		GameObject opponent = Thing("Opponent", null, 275.5f, 300f);
		Make("OpponentModel", opponent);
		opponent.AddComponent<animate>();
		// The camera starts at (277.2, 17, 4), 2.5 above and 6 behind the horse at (277.2, 14.5,
		// 10). CameraFollow takes that (0, 2.5, -6) offset at Start and keeps it.
		At(Make("Camera"), 277.2f, 17f, 4f).AddComponent<CameraFollow>().target = horse.transform;
	}

	static void StoreScene()
	{
		Button("BackButton", null);
		Button("RestoreButton", null);
		Store store = Make("Store").AddComponent<Store>();
		store.offers = new GameObject[5];
		for(int i = 0; i < 5; i++)
			store.offers[i] = Button("Offer" + (i + 1), null, i + 1);
		store.coinsText = Text("Coins", null);
	}

	// a track patch: its detector, three hurdles with one up, ten coins in the lanes and a grass
	static Enviroment Patch(string name, float z, float[] lanes)
	{
		// Take z = 0. The detector is at z 130 and the hurdles at z 100, one per lane, with only
		// the left one active. Coin i is at z 20 + 20i in lane i % 3, so coin 4 is at z 100 in the
		// middle lane. The grass is at z 200 in the middle lane.
		Enviroment patch = new Enviroment { Patch = At(Make(name), 269.8733f, 13.86724f, z), TestHurdles = new GameObject[3], coinspack = new GameObject[10] };
		At(Make("ScrollDetector", patch.Patch), 277.2f, 14.5f, z + 130f).AddComponent<BoxCollider>();
		for(int i = 0; i < 3; i++)
		{
			patch.TestHurdles[i] = Thing("Hurdle", patch.Patch, lanes[i], z + 100f);
			patch.TestHurdles[i].SetActive(i == 0);
		}
		for(int i = 0; i < 10; i++)
		{
			patch.coinspack[i] = Thing("coin", patch.Patch, lanes[i % 3], z + 20f + 20f * i);
			patch.coinspack[i].AddComponent<coin_script>();
		}
		Thing("grass", patch.Patch, lanes[1], z + 200f);
		return patch;
	}

	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		// Once it has a parent, the object is inactive whenever the parent is, and Engine.Find
		// reaches it by a "Parent/Child" path.
		if(parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	static GameObject At(GameObject placed, float x, float y, float z)
	{
		placed.transform.position = new Vector3(x, y, z);
		return placed;
	}

	static GameObject Hidden(GameObject hidden)
	{
		// During a scene build Engine.loading is set, so hiding an object sends no OnDisable.
		hidden.SetActive(false);
		return hidden;
	}

	// something the horse runs into, tagged with its name
	static GameObject Thing(string name, GameObject parent, float x, float z)
	{
		GameObject thing = At(Make(name, parent), x, 14.5f, z);
		// The tag is what a contact handler sees on the other object: "Hurdle", "coin", "grass" or
		// "Opponent".
		thing.tag = name;
		thing.AddComponent<BoxCollider>();
		return thing;
	}

	static GameObject Button(string name, GameObject parent, int tagging = 0)
	{
		GameObject button = Make(name, parent);
		button.AddComponent<BoxCollider>();
		// Tagging stays 0 unless the caller gives a number, which only the store offers do.
		button.AddComponent<DialogButton>().Tagging = tagging;
		return button;
	}

	static TextMesh Text(string name, GameObject parent, string text = "")
	{
		GameObject shown = Make(name, parent);
		shown.AddComponent<MeshRenderer>();
		TextMesh mesh = shown.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static GameObject BuyBox(string name)
	{
		GameObject box = Make(name);
		Make("Price", box);
		return Hidden(box);
	}

	static void Clip(GameObject animated, string name, float length, WrapMode wrapMode, params AnimationEvent[] events)
	{
		// The first clip adds the Animation component; later clips join the same one.
		if(!animated.animation)
			animated.AddComponent<Animation>();
		AnimationClip clip = new AnimationClip { name = name, length = length, wrapMode = wrapMode };
		foreach(AnimationEvent evt in events)
			clip.AddEvent(evt);
		// Each clip is stored under its own name, which is the name Play takes.
		animated.animation.AddClip(clip, name);
	}

	// a camera with the music, the sounds and the galloping
	static void Sound(string camera)
	{
		GameObject made = Make(camera);
		AudioScript audio = made.AddComponent<AudioScript>();
		// Three separate sources, so the music, the effects and the galloping can play at once.
		audio.music = made.AddComponent<AudioSource>();
		audio.sounds = made.AddComponent<AudioSource>();
		audio.galloping = made.AddComponent<AudioSource>();
		audio.galloping.clip = new AudioClip { name = "galloping" };
		audio.musicClip = new AudioClip { name = "music" };
		// Six sound slots, of which only 3, 4 and 5 hold clips; the others stay null.
		audio.soundClips = new AudioClip[6];
		audio.soundClips[3] = new AudioClip { name = "hurdle" };
		audio.soundClips[4] = new AudioClip { name = "game over" };
		audio.soundClips[5] = new AudioClip { name = "opponent" };
	}
}
