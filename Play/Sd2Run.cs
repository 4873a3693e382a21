/*
 * Builds the cart and the prefabs that the run spawns. BuildCart puts the movement, mode, spawn
 * and door scripts on the inactive cart root and hands them prefabs made by the static helpers
 * below. It also links the cart to the HUD, the power-up panel, game over and the pause objects
 * that BuildHUD and BuildGameOver made, so it must run after both. Each prefab is built as live
 * objects and then passed to EngineHost.MakePrefab, and every collider made through Box is a
 * trigger.
 */
using UnityEngine;
using static Scenes;

// sd2's run: the cart (its scripts on the root, the bed with its health and bed models, the collider tagged
// Cart, the main camera and the gun) and the prefabs the track and the scripts instantiate.
partial class Sd2
{
	/// <summary>
	/// The cart is set in BuildCart, and Build reads it afterwards for the continue button, the
	/// cutscene and the managers.
	/// </summary>
	CharacterScript2 cart;

	void BuildCart ()
	{
		GameObject root = Obj("Cart", null, false);		// CutsceneManager activates it when the run starts
		root.tag = "Cart";
		Rigidbody body = Add<Rigidbody>(root);			// kinematic: the bed's triggers reach the root's scripts
		body.isKinematic = true;
		body.useGravity = false;
		cart = Add<CharacterScript2>(root);
		CharacterMovement motor = Add<CharacterMovement>(root);
		// Tilt comes from the accelerometer, which the tilt command sets and leaves set.
		motor.takeAccelerometerInput = true;
		motor.SpeedHoriz = 1f;
		ModeSpeedMoves speedMoves = Add<ModeSpeedMoves>(root);
		// Speed Moves starts disabled and is held by the mode button, which the power-up panel
		// receives as SpeedMovesButton.
		speedMoves.enabled = false;
		speedMoves.motor = motor;
		speedMoves.controller = cart;
		speedMoves.bSpeedMovesFwdSpeed = 12f;
		speedMoves.fSpeedMovesTime = 12f;
		ModeButtonScript mode = Add<ModeButtonScript>(root);
		mode.controller = cart;
		mode.motor = motor;
		mode.motorSpeedMoves = speedMoves;
		// powerUpPanel exists only once BuildHUD has run.
		powerUpPanel.controller = cart;
		powerUpPanel.SpeedMovesButton = mode;
		// The obstacle, pick-up and zombie-head prefabs are not placed in the scene, and only the
		// spawner scripts hold them.
		Add<Obstacles>(root).obstaclesModels = new[] { Obstacle("Gurney"), Obstacle("Cabinet") };
		Add<PowerUpSpawn>(root).PowerUpPrefab = new[] {
			PowerUp("HealthPowerUp", "PowerUpHealth"), PowerUp("BladesPowerUp", "PowerUpBlades"),
			PowerUp("SpeedMovesPowerUp", "PowerUpSpeedMoves"), PowerUp("ContinuePowerUp", "PowerUpContinue") };
		Add<SpawnZombieHead>(root).ZombieHeadPrefab = PowerUp("ZombieHead", "ZombieHead");
		Add<AnimateDoors>(root);
		cart.creepSpawn = Add<CreepPhase>(root);
		cart.creepSpawn.creepPrefab = Creep();
		cart.cellPrefab = Platform("Platform", false);
		cart.doorCellPrefab = Platform("DoorPlatform", true);
		cart.coinPrefab = Coin();
		cart.bladesOfGlory = Blades();
		cart.HUD = hud;

		// The bed carries the health that Commands.Screen reads through cart.bed, so
		// CharacterHealth must stay on this object.
		cart.bed = Obj("Bed", root);
		CharacterHealth health = Add<CharacterHealth>(cart.bed);
		// Health starts at 100, the HUD label's first value, and gameOverRef and gameOverComponent
		// point at the same GameOver.
		health.health = health.maxHealth = 100;
		health.nHitMax = 3;
		health.gameOverRef = health.gameOverComponent = gameOver;
		health.pauseObject = pause;
		health.playAgainRef = playAgain;
		hudUpdation.playerHealth = health;
		BedManagerScript beds = Add<BedManagerScript>(cart.bed);
		beds.bedAnimRef = Add<Animation>(cart.bed);
		beds.coinSparkAnim = Add<Animation>(Obj("CoinSpark", cart.bed));
		// There are six models: index 0 is the plain bed and then Beds follows in order, so index
		// i matches the inventory's bedID i.
		beds.bedObjects = new GameObject[Beds.Length + 1];
		for (int i = 0; i < beds.bedObjects.Length; i++)
		{
			GameObject model = beds.bedObjects[i] = Mesh(i == 0 ? "Bed" : Beds[i - 1], cart.bed);
			// Only ChainsawBed and DualChainsawBed contain the word Chainsaw. Each gets saw meshes
			// and a trigger blade 1.1 ahead that carries ChainSaw.
			if (i > 0 && Beds[i - 1].Contains("Chainsaw"))
			{
				Mesh("SawAnim", model);
				Mesh("Saw", model);
				GameObject blade = Obj("SawBlade", model);
				blade.transform.localPosition = new Vector3(0f, 0f, 1.1f);
				Box(blade, new Vector3(0.8f, 0.6f, 0.6f));
				Add<ChainSaw>(blade);
			}
		}
		// This is the bed's hit box, tagged Cart like the root.
		GameObject bedCollider = Obj("BedCollider", cart.bed);
		bedCollider.tag = "Cart";
		Box(bedCollider, new Vector3(0.8f, 1f, 1.6f));

		// The cart's camera is the only one in sd2 tagged MainCamera, so Commands.Screen projects
		// through it to report seen positions.
		GameObject camera = Obj("Main Camera", root);
		camera.transform.localPosition = new Vector3(0f, 1.2f, -2.5f);
		cart.mainCamera = Cam(camera, "MainCamera");
		// The gun hangs off the camera. playerColt points at the gun's own object, and the two
		// side muzzles carry the flash animations.
		PlayerAttack gun = cart.WeaponPrefabRef = Add<PlayerAttack>(Obj("PlayerColt", camera));
		gun.playerColt = gun.gameObject;
		gun.muzzle = Obj("Muzzle", gun.gameObject);
		gun.MuzzleL = Obj("MuzzleL", gun.gameObject);
		gun.MuzzleR = Obj("MuzzleR", gun.gameObject);
		gun.colt1Anim = Add<Animation>(Obj("Colt1", gun.gameObject));
		gun.colt2Anim = Add<Animation>(Obj("Colt2", gun.gameObject));
		gun.colt1MuzzleFlash = Add<Animation>(gun.MuzzleL);
		gun.colt2MuzzleFlash = Add<Animation>(gun.MuzzleR);
	}

	// ---- prefabs ----

	static BoxCollider Box (GameObject go, Vector3 size)
	{
		// Every collider made here is a trigger, so nothing it touches is pushed, and contacts
		// arrive as trigger events.
		BoxCollider box = Add<BoxCollider>(go);
		box.size = size;
		box.isTrigger = true;
		return box;
	}

	static GameObject Mesh (string name, GameObject parent)
	{
		// This gives a renderer with no mesh, so the object holds its place in the hierarchy
		// without art.
		GameObject go = Obj(name, parent);
		Add<MeshRenderer>(go);
		return go;
	}

	static GameObject Obstacle (string name)
	{
		GameObject go = Mesh(name, null);
		Add<ObstacleScript>(go);
		// Commands.Screen places the obstacle by this box's centre.
		Box(go, new Vector3(0.8f, 1f, 0.4f));
		return EngineHost.MakePrefab(go);
	}

	static GameObject PowerUp (string name, string tag)
	{
		GameObject go = Mesh(name, null);
		// The tag names the pick-up, and the zombie head spins the opposite way from the
		// power-ups.
		go.tag = tag;
		Add<PowerUpActions>(go);
		if (tag == "ZombieHead") Add<RotateACW>(go); else Add<RotateCW>(go);
		Box(go, new Vector3(0.5f, 0.5f, 0.5f));
		return EngineHost.MakePrefab(go);
	}

	static GameObject Creep ()
	{
		GameObject go = Mesh("Zombie", null);
		// Layer 9 is the layer that Commands.Screen lists as what the gun hits. The box centre,
		// 0.5 up, is where show reports the zombie.
		go.layer = 9;
		Add<Health>(go);
		Add<CreepStates>(go);
		Add<Animation>(go);
		Box(go, new Vector3(0.6f, 1.6f, 0.6f)).center = new Vector3(0f, 0.5f, 0f);
		GameObject attack = Obj("StartAttack", go);
		Add<StartAttack>(attack);
		// Centred 0.6 back and 2.4 deep, the StartAttack box reaches along local z from 1.8 behind
		// the zombie's origin to 0.6 in front of it.
		Box(attack, new Vector3(0.6f, 1.6f, 2.4f)).center = new Vector3(0f, 0.5f, -0.6f);
		return EngineHost.MakePrefab(go);
	}

	static GameObject Coin ()
	{
		GameObject popup = Mesh("CoinPopup", null);
		Add<Rigidbody>(popup);
		Add<CoinPopupScript>(popup);
		Add<RendererFadingPopup>(popup);
		GameObject go = Mesh("Coin", null);
		RotatingCoin coin = Add<RotatingCoin>(go);
		// The popup prefab is made first so that the coin prefab can hold a reference to it.
		coin.coinPopup = EngineHost.MakePrefab(popup);
		coin.animationRef = Add<Animation>(go);
		Box(go, new Vector3(0.3f, 0.3f, 0.3f));
		return EngineHost.MakePrefab(go);
	}

	static GameObject Blades ()
	{
		GameObject go = Obj("BladesOfGlory", null);
		GameObject blades = Mesh("Blades", go);
		// The script and its 3 by 1.6 by 3 box sit on the child rather than on the root.
		Add<BladesOfGlory>(blades).DestroyAfterSeconds = 10f;
		Box(blades, new Vector3(3f, 1.6f, 3f));
		return EngineHost.MakePrefab(go);
	}

	// Radioactive barrels beside the right lane: a shot sets them off.
	static void Barrel (GameObject parent)
	{
		GameObject go = Obj("RadioBarrel", parent);
		// The barrel uses layer 9 like the zombies, so Commands.Screen lists it among what the gun
		// hits.
		go.layer = 9;
		go.transform.localPosition = new Vector3(1.6f, 0f, 0f);
		Box(go, new Vector3(0.6f, 1f, 0.6f));
		RadioBarrelTrigger barrel = Add<RadioBarrelTrigger>(go);
		barrel.barrelsMesh = Obj("Barrels", go);
		Mesh("Barrel1", barrel.barrelsMesh);
		Mesh("Barrel2", barrel.barrelsMesh);
		barrel.explosionPlane = Mesh("Explosion", go);
		barrel.shockwavePlane = Mesh("Shockwave", go);
		// The explosion and shockwave planes start hidden.
		barrel.explosionPlane.SetActive(false);
		barrel.shockwavePlane.SetActive(false);
	}

	// A cell's platform; a door cell holds its door colliders under child 0, the doors AnimateDoors opens at
	// children 1 to 3 (each door's animated mesh their child 0) and barrels.
	static GameObject Platform (string name, bool doors)
	{
		GameObject go = Obj(name, null);
		// Every platform's PlatformReference gets the MeshRenderer on its own object.
		Add<PlatformReference>(go).platformRendererRef = Add<MeshRenderer>(go);
		if (doors)
		{
			GameObject colliders = Obj("DoorColliders", go);
			string[] names = { "GreenDoorCollider", "GreenDoorCollider2", "PinkDoorCollider" };
			string[] frames = { "GreenRotatingDoor", "GreenSlidingDoor", "PinkSlidingDoor" };
			for (int i = 0; i < 3; i++)
			{
				// For i = 0, 1 and 2 the door colliders sit at z -1.5, 0 and 1.5, each 3 wide and
				// 2 high.
				Box(Obj(names[i], colliders), new Vector3(3f, 2f, 0.3f)).transform.localPosition = new Vector3(0f, 0f, 1.5f * (i - 1));
				Add<Animation>(Mesh("Door", Obj(frames[i], go)));
			}
			// The barrel is added after the doors, so it becomes child 4.
			Barrel(go);
		}
		return EngineHost.MakePrefab(go);
	}
}
