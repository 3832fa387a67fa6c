/*
 * Builds all the game content in code. Register first makes the prefabs: each is a GameObject that
 * Host.Prefab removes from the scene list and stores under its name, so it never runs and is only
 * copied. Register then stores one builder per scene in Host.scenes. Host.Frame runs a builder
 * when its level is loaded, after clearing the objects, so everything a builder makes belongs to
 * that scene. The audio clips and the GameOver prefab are created once here and shared by every
 * later load.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's four scenes and its prefabs, made in code with the components and inspector values that Unity's
/// scene and prefab files would hold. Every sprite is the engine stand-in's blank placeholder.
/// </summary>
public static class Scenes {

	public static void Register() {
		AudioClip music = new AudioClip { name = "music" }, shot = new AudioClip { name = "shot" };
		AudioClip eat = new AudioClip { name = "eat" }, squeak = new AudioClip { name = "squeak" };

		foreach (string sprite in new[] { "kitchen", "dark", "LOCK", "left_Arrow", "cleared", "2" })
			Prefab<Renderer>(sprite);
		Prefab<PauseButton>("pause", typeof(Renderer), typeof(Collider2D));
		Prefab<resumeButton>("resume", typeof(Renderer), typeof(Collider2D));
		foreach (string button in new[] { "retry", "list", "play", "left" })
			Prefab<PauseMenuButton>(button, typeof(Renderer), typeof(Collider2D));
		Prefab<nextButton>("next", typeof(Renderer), typeof(Collider2D));
		Prefab<StartAnimation>("StartAnimation");
		for (int i = 1; i <= 3; i++) {
			// Each of the three cheese prefabs gets the eat clip, and each of the three enemy
			// prefabs gets the squeak clip.
			Prefab<CheeseController>("cheese_" + i, typeof(Renderer), typeof(Collider2D), typeof(AudioSource)).clip = eat;
			Prefab<EnemyController>("enemy_" + i, typeof(Renderer), typeof(Collider2D), typeof(Animator), typeof(AudioSource)).clip = squeak;
		}
		Prefab<PlayerBulletController>("PlayerBullet", typeof(Renderer), typeof(Collider2D));
		GameOver gameOver = Prefab<GameOver>("GameOver");
		// These lookups require the retry, list, dark and next prefabs to be registered above.
		// Otherwise the indexer throws KeyNotFoundException. Prefab names are matched without
		// regard to case.
		gameOver.retry2 = Host.prefabs["retry"];
		gameOver.menu2 = Host.prefabs["list"];
		gameOver.dark2 = Host.prefabs["dark"];
		gameOver.next2 = Host.prefabs["next"];

		// Each lambda runs again on every load of its scene, so a reload always builds fresh
		// objects.
		Host.scenes["Logo"] = () => {
			Make<SoundOptions>("background");
			Make<LogoScreen>("logo");
			Make<BoardController>("board", typeof(Renderer), typeof(Collider2D)).level = "MainMenu";
		};

		Host.scenes["MainMenu"] = () => {
			Make<SocialExample>("social");
			Make<MenuBackground>("background", typeof(Renderer));
			Make<AudioHandler>("music", typeof(AudioSource)).audio.clip = music;
			UIManager ui = Make<UIManager>("canvas");
			// Each public UIManager field whose type is a Component gets its own new GameObject,
			// named after the field, carrying a component of that type.
			foreach (FieldInfo field in typeof(UIManager).GetFields())
				if (typeof(Component).IsAssignableFrom(field.FieldType)) {
					Behaviour part = (Behaviour)new GameObject(field.Name).AddComponent(field.FieldType);
					// The animators are off until the menu first uses them.
					part.enabled = !(part is Animator);
					field.SetValue(ui, part);
				}
		};

		Host.scenes["Challenges"] = () => {
			Make<ChallengeBackground>("background", typeof(Renderer), typeof(Collider2D), typeof(AudioSource)).audio.clip = music;
		};

		Host.scenes["Shooter"] = () => {
			GameController controller = Make<GameController>("controller", typeof(EnemyCreator), typeof(GameDifficultyController), typeof(GameStatistics));
			// The controller and its statistics both receive the single GameOver prefab and copy
			// it when they need it.
			controller.gameOver = gameOver.gameObject;
			controller.GetComponent<GameStatistics>().gameOver = gameOver.gameObject;
			controller.GetComponent<EnemyCreator>().enemy = new[] { Host.prefabs["enemy_1"], Host.prefabs["enemy_2"], Host.prefabs["enemy_3"] };
			Make<GameBackground>("background");
			for (int i = 1; i <= 3; i++)
				Make<BarStateController>("bar_" + i, typeof(Renderer));
			foreach (string wall in new[] { "rightWall", "leftWall", "lowerWall" })
				Make<WallSetting>(wall);
			PlayerStateListener player = Make<PlayerStateListener>("player", typeof(Renderer), typeof(Collider2D), typeof(Rigidbody2D), typeof(AudioSource), typeof(PlayerController));
			player.bulletPrefab = Host.prefabs["PlayerBullet"];
			// Bullets are spawned from the player's own position.
			player.bulletSpawnTransform = player.transform;
			player.clip = shot;
		};
	}

	/// <summary>
	/// The script is attached before the listed parts, right after the Transform, so within its
	/// object it receives each message first.
	/// </summary>
	static T Make<T>(string name, params Type[] parts) where T : Component {
		GameObject go = new GameObject(name);
		T script = (T)go.AddComponent(typeof(T));
		foreach (Type part in parts)
			go.AddComponent(part);
		return script;
	}

	static T Prefab<T>(string name, params Type[] parts) where T : Component {
		T script = Make<T>(name, parts);
		Host.Prefab(script.gameObject);
		return script;
	}
}
