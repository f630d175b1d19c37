/*
 * Builds the game's two scenes in code for the Player host. Register files Boot under index 0 and
 * the name "Boot", and Game under index 1 and "GameScene". Player.LoadLevel runs a builder after
 * destroying the objects not kept from the old scene. Boot makes the scene manager and the adv
 * manager and links them through a private field. Game makes the stick man, the controller, the
 * gun, the zombie manager, the camera and a cube, and fills their fields with objects, sounds,
 * labels, styles and clips from the small helpers; the zombie kinds and the special item are
 * prefabs, assets the host never starts or updates.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// What the scene files would hold: the boot scene (index 0) and "GameScene", every field set as the
/// inspector would. The start and the tests build their scenes with this code.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Index 0 is the level that Program.Start loads; registering a repeated index or name
		// would replace the earlier builder.
		Player.Register(0, "Boot", Boot);
		Player.Register(1, "GameScene", Game);
	}

	private static void Boot()
	{
		kSceneManager manager = new GameObject("kSceneManager").AddComponent<kSceneManager>();
		kAdvManager advManager = new GameObject("kAdvManager").AddComponent<kAdvManager>();
		// _advManager is private, so Set fills it by reflection; if the name stops matching,
		// GetField returns null and SetValue throws.
		Set(manager, "_advManager", advManager);
	}

	private static void Game()
	{
		GameObject player = new GameObject("StickMan");
		player.transform.position = new Vector3(0f, 0f, -100f);
		Animation playerAnimation = player.AddComponent<Animation>();
		StickManBehavior stickMan = player.AddComponent<StickManBehavior>();
		// Clip adds each clip to the Animation under its own name and returns it, so the field and
		// playerAnimation["shot"] share one clip; shot ends after about 0.6 seconds of scaled time
		// at speed 1.
		stickMan.m_acStand = Clip(playerAnimation, "stand", 1f);
		stickMan.m_acShot = Clip(playerAnimation, "shot", 0.6f);
		stickMan.m_acDie = Clip(playerAnimation, "die", 1f);
		GameObject muzzleFlash = new GameObject("MuzzleFlash");
		muzzleFlash.transform.parent = player.transform;
		// Set after the parent and in world space: at (0,2,-99) it sits 2 higher in y and 1
		// further along z than the stick man at (0,0,-100).
		muzzleFlash.transform.position = new Vector3(0f, 2f, -99f);

		GameController controller = new GameObject("GameController").AddComponent<GameController>();
		controller.as_bgMusic = Sound("BgMusic");
		controller.as_bgSpecialItem = Sound("BgSpecialItem");
		controller.as_bgGameOver = Sound("BgGameOver");
		controller.m_goMuzzleFlash = muzzleFlash;
		controller.m_lblScore = Text("Score", string.Empty);
		controller.mlblNumOfBullet = Text("NumOfBullet", string.Empty);
		controller.m_lbBestScore = Text("BestScore", "BEST SCORE!");
		controller.m_lbPickedSpecial = Text("PickedSpecial", "MACHINE GUN!");
		controller.FlashSpecialLight = new GameObject("FlashLight");
		// The array size and the loop bound must agree; the names run Bullet1 to Bullet30 because
		// of i + 1.
		controller.m_textureBullet = new GameObject[30];
		for (int i = 0; i < 30; i++)
		{
			controller.m_textureBullet[i] = new GameObject("Bullet" + (i + 1));
		}
		controller.styleButPause = Style("pause");
		controller.styleButResume = Style("resume");
		controller.styleButTop = Style("top");
		controller.styleButManual = Style("manual");
		controller.styleButBack = Style("back");
		controller.styleButLeft = Style("left");
		controller.styleButRight = Style("right");
		controller.styleButFront = Style("front");
		controller.styleButReload = Style("reload");
		controller.styleBoxReload = Style("boxReload");
		controller.imageManualTex = new Texture("manual_game");
		controller.imageManualTexIP5 = new Texture("manual_game_tall");

		Gun gun = new GameObject("Gun").AddComponent<Gun>();
		gun.muzzleFlash = muzzleFlash;
		gun.m_asNormalShot = Sound("NormalShot");
		// Only NormalShot gets a clip; the other sound sources keep a null clip.
		gun.m_asNormalShot.clip = new AudioClip();
		gun.m_asMachineGun1 = Sound("MachineGun");
		gun.m_asReloadBullet = Sound("Reload");
		gun.m_asOutOfBullet = Sound("OutOfBullet");

		ManagerZombie managerZombie = new GameObject("ManagerZombie").AddComponent<ManagerZombie>();
		managerZombie.m_goPlayer = player;
		managerZombie.as_bgGetSpecialItem = Sound("GetSpecialItem");

		Animation animation;
		// The one animation variable is overwritten by each Prefab call, so each kind's clips must
		// be added before the next call.
		ZombieNormal normal = Prefab<ZombieNormal>("ZombieNormal", 1, player, out animation);
		normal.m_acWalk = Clip(animation, "walk", 1f);
		normal.m_acHit = Clip(animation, "hit", 0.5f);
		normal.m_acDie = Clip(animation, "die", 1f);
		normal.m_acBite = Clip(animation, "bite", 1f);
		managerZombie.m_goZombieNormal = normal.gameObject;

		ZombieSmallAndFast smallAndFast = Prefab<ZombieSmallAndFast>("ZombieSmallAndFast", 2, player, out animation);
		smallAndFast.m_acWalk = Clip(animation, "walk", 0.8f);
		smallAndFast.m_acHit = Clip(animation, "hit", 0.4f);
		smallAndFast.m_acDie = Clip(animation, "die", 0.8f);
		smallAndFast.m_acBite = Clip(animation, "bite", 0.8f);
		managerZombie.m_goZombieSmallAndFast = smallAndFast.gameObject;

		ZombieBigAndSlow bigAndSlow = Prefab<ZombieBigAndSlow>("ZombieBigAndSlow", 3, player, out animation);
		bigAndSlow.m_acWalk = Clip(animation, "walk", 1.2f);
		bigAndSlow.m_acHit1 = Clip(animation, "hit1", 0.5f);
		bigAndSlow.m_acHit2 = Clip(animation, "hit2", 0.5f);
		bigAndSlow.m_acDie = Clip(animation, "die", 1.5f);
		bigAndSlow.m_acBite = Clip(animation, "bite", 1.2f);
		managerZombie.m_goZombieBigAndSlow = bigAndSlow.gameObject;

		managerZombie.m_goSpecialItem = Prefab<Zombie>("SpecialItem", 5, player, out animation).gameObject;

		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0f, 10f, -115f);
		camera.AddComponent<MainCamera>()._mainCamera = camera.AddComponent<Camera>();
		new GameObject("Cube").AddComponent<CubeAniamtion>();
	}

	// A zombie prefab: an asset with its Animation and its script of the given kind.
	private static T Prefab<T>(string name, int kind, GameObject player, out Animation animation) where T : Zombie
	{
		// The asset is left out of Player.objects, and Attach sends it no Awake; only the copies
		// made from it by Instantiate wake and run.
		GameObject prefab = Player.Prefab(name);
		animation = prefab.AddComponent<Animation>();
		T zombie = prefab.AddComponent<T>();
		// Fields set here reach each copy, since CloneFor copies every field value.
		zombie.KindOfZombie = kind;
		zombie.goStickMan = player;
		return zombie;
	}

	private static AnimationClip Clip(Animation animation, string name, float length)
	{
		AnimationClip clip = new AnimationClip { name = name, length = length };
		animation.AddClip(clip, name);
		return clip;
	}

	private static AudioSource Sound(string name)
	{
		// The GameObject's name is what AudioSource prints, as in "sound NormalShot: play".
		return new GameObject(name).AddComponent<AudioSource>();
	}

	private static GUIText Text(string name, string text)
	{
		GUIText label = new GameObject(name).AddComponent<GUIText>();
		label.text = text;
		return label;
	}

	private static GUIStyle Style(string name)
	{
		return new GUIStyle { name = name };
	}

	// Private [SerializeField] fields are set by reflection, as the inspector would.
	private static void Set(object target, string field, object value)
	{
		// This GetField finds only private fields declared on the target's own class, not those on
		// its base classes.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
