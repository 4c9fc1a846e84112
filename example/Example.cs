// The start: it does the engine's part for the scripts. It builds each scene's objects in code (no
// scene files, no art), runs the frames and takes typed commands as a player's clicks.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using n_level_handelling;

public static class Example
{
	static void Main()
	{
		// Saved prefs come back as lines of a key, one space and an int, the shape
		// PlayerPrefs.Save writes; this read sits outside the command loop's try, so a line that
		// does not parse stops the program.
		PlayerPrefs.file = "playerprefs.txt";
		if (File.Exists(PlayerPrefs.file))
			foreach (string[] pref in File.ReadAllLines(PlayerPrefs.file).Select(l => l.Split(' ')))
				PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
		// The builders have to be registered before Load, because Load calls the builder stored
		// under the index it is given.
		Register();
		Engine.Load(0);
		Console.WriteLine("commands: click NAME [N], enter, wait S, look");
		string line;
		// The loop ends when a script calls Application.Quit, which sets Engine.quit, or when
		// input runs out; the prefs are saved only after that.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// A failing command just prints its message. The reflection calls use
			// DoNotWrapExceptions, so the message is the script's own rather than a
			// TargetInvocationException wrapper.
			try
			{
				Command(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		PlayerPrefs.Save();
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// Words after the name are parsed as ints and boxed so they can fill int parameters, as in
		// click select_animal 1. The enter command hands the FPS Player's collider to the first
		// char_enter and throws outside the level scene. The wait command parses with the
		// invariant culture, and Engine.Run does round(S / 0.02) frames, so wait 0.04 is two
		// frames.
		if (words[0] == "click")
			Click(words[1], words.Skip(2).Select(w => (object)int.Parse(w)).ToArray());
		else if (words[0] == "enter")
			Engine.Behaviours().OfType<char_enter>().First().gameObject.SendMessage("OnTriggerEnter", GameObject.Find("FPS Player").GetComponent<Collider>());
		else if (words[0] == "wait")
			Engine.Run(double.Parse(words[1], CultureInfo.InvariantCulture));
		else if (words[0] == "look")
		{
			Engine.Print("scene " + Engine.buildIndex);
			Look(null, "");
		}
		else
			Engine.Print("unknown command: " + line);
	}

	/// <summary>A button press: the public method of that name on the scene's behaviour that has it.</summary>
	static void Click(string name, object[] args)
	{
		// Behaviours on inactive objects are searched too, so a button on a hidden panel can still
		// be pressed. The first behaviour in scene order whose own public method matches the name
		// and the argument count wins; DeclaredOnly skips inherited members such as Invoke.
		foreach (MonoBehaviour b in Engine.Behaviours())
		{
			MethodInfo method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (method != null && method.GetParameters().Length == args.Length)
			{
				method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
				return;
			}
		}
		Engine.Print("no button " + name);
	}

	/// <summary>Each object active in hierarchy, under its parent, with what it shows.</summary>
	static void Look(Transform parent, string indent)
	{
		// Only objects with activeSelf are listed, and only listed ones are descended into, so the
		// tree shows exactly what is active in hierarchy. The state shown comes from the first of
		// Text, Button, Canvas or AudioSource that the object has.
		foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == parent && g.activeSelf).ToList())
		{
			string state = g.GetComponent<Text>() != null ? " \"" + g.GetComponent<Text>().text + "\""
				: g.GetComponent<Button>() != null ? " interactable " + g.GetComponent<Button>().interactable
				: g.GetComponent<Canvas>() != null ? " enabled " + g.GetComponent<Canvas>().enabled
				: g.GetComponent<AudioSource>() != null ? " volume " + g.GetComponent<AudioSource>().volume : "";
			Engine.Print(indent + g.name + state);
			Look(g.transform, indent + "  ");
		}
	}

	/// <summary>
	/// The constructor adds the object to the scene list. It is parented before it is activated,
	/// and with active false it stays hidden until a script shows it.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.SetParent(parent.transform);
		g.SetActive(active);
		return g;
	}

	static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>A shootable target tagged "bottle", on the line ahead of the player.</summary>
	static GameObject Target(string name, GameObject parent, float z, bool active)
	{
		// Targets stand on the z axis in front of the FPS Player, which stays at the origin, so a
		// forward ray from the origin meets the lowest z first. The collider is what lets
		// Physics.Raycast see the target.
		GameObject target = Make(name, parent, active);
		target.tag = "bottle";
		target.AddComponent<Collider>();
		target.transform.position = new Vector3(0, 0, z);
		return target;
	}

	/// <summary>The four scenes by build index: splash, menu, level, result.</summary>
	public static void Register()
	{
		Engine.scenes[0] = () => Make<SplashScript>("Splash");
		Engine.scenes[1] = Menu;
		Engine.scenes[2] = Level;
		Engine.scenes[3] = Result;
	}

	static void Menu()
	{
		// The tests look these objects up by name with GameObject.Find, which sees only active
		// ones, so the names and active flags matter.
		GameObject canvas = Make<Canvas>("Canvas").gameObject;
		mainUI ui = Make<mainUI>("mainUI", canvas);
		ui.mainMenu = Make("mainMenu", canvas);
		ui.levelSelection = Make("levelSelection", canvas);
		ui.loading = Make("loading", canvas);
		loading_animation animation = ui.loading.AddComponent<loading_animation>();
		animation.img1 = Make("img1", ui.loading);
		animation.img2 = Make("img2", ui.loading);
		animation.img3 = Make("img3", ui.loading);
		ui.quitPannel = Make("quitPannel", canvas);
		ui.soundOn = Make("soundOn", canvas);
		ui.soundOff = Make("soundOff", canvas);
		ui.videoAddPanel = Make("videoAddPanel", canvas);
		AdManager ads = ui.videoAddPanel.AddComponent<AdManager>();
		ads.panel = Make("panel", ui.videoAddPanel);
		ads.rewarded = Make("rewarded", ui.videoAddPanel, false);
		ads.unlock = Make("unlock", ui.videoAddPanel, false);
		ui.animalSelection = Make("animalSelection", canvas, false);
		ui.coin_bar = Make("coin_bar", canvas);
		Make<Text>("Coin_text", ui.coin_bar);
		// The Canvas component starts disabled while the object stays active, which is why
		// GameObject.Find can still reach it a few lines below.
		Make<Canvas>("VehicleSelection").enabled = false;
		Make<AudioSource>("bg_music");
		Make<AudioSource>("click");
		level_selection levels = Make<level_selection>("GameObject");
		levels.loading = ui.loading;
		levels.level_sel = ui.levelSelection;
		levels.vehicle_sel = GameObject.Find("VehicleSelection");
		levels.enviroment = Make("enviroment");
		// Level 1 is never gated, so the nine gated buttons are those of levels 2 to 10.
		levels.button = Enumerable.Range(2, 9).Select(n => Make<Button>("level" + n, ui.levelSelection).gameObject).ToArray();
	}

	static void Level()
	{
		// The enter command finds this object by the name FPS Player.
		GameObject fps = Make("FPS Player");
		fps.AddComponent<Collider>();
		player shooter = fps.AddComponent<player>();
		shooter.guns = new GameObject[2];
		shooter.muzzleFlash = new ParticleSystem[2];
		shooter.shellParticle = new ParticleSystem[2];
		for (int i = 0; i < 2; i++)
		{
			// Both guns have children named muzzleFlash and shellParticle, so a Find by either
			// name returns gun1's while gun1 is active.
			shooter.guns[i] = Make("gun" + (i + 1), fps);
			shooter.guns[i].AddComponent<Animator>();
			shooter.muzzleFlash[i] = Make<ParticleSystem>("muzzleFlash", shooter.guns[i]);
			shooter.shellParticle[i] = Make<ParticleSystem>("shellParticle", shooter.guns[i]);
		}
		shooter.video_pannel = Make("video_pannel", null, false);
		Make<Text>("reward_Text", shooter.video_pannel);
		level_handelling level = Make<level_handelling>("level_handelling");
		// There are eight environments of eight soldiers each, at z = 5, 7, …, 19; being two
		// apart, their 0.5 radius spheres never overlap.
		level.game_level = new GameObject[8];
		for (int n = 1; n <= 8; n++)
		{
			level.game_level[n - 1] = Make("game_level" + n, level.gameObject);
			for (int j = 0; j < 8; j++)
				Target("soldier" + (j + 1), level.game_level[n - 1], 5 + 2 * j, true);
		}
		// Levels 9 and 10 play in environments 7 and 8, so their extra soldiers stand there too.
		for (int n = 3; n <= 10; n++)
		{
			// Worked: n = 5 takes index 4 (game_level5), n = 9 takes index 6 (game_level7) and n =
			// 10 takes index 7 (game_level8). The two extras stand hidden at z 21 and 23, beyond
			// the eight.
			GameObject environment = level.game_level[n <= 8 ? n - 1 : n - 3];
			GameObject[] extra = { Target("level" + n + "_soldier1", environment, 21, false), Target("level" + n + "_soldier2", environment, 23, false) };
			// The pair goes into the public field named for the level, such as level5_soldiers.
			// GetField gives null for a name that does not exist, and SetValue then throws.
			typeof(level_handelling).GetField("level" + n + "_soldiers").SetValue(level, extra);
		}
		playUI play = Make<playUI>("playUI");
		play.pauseUI = Make("pauseUI", play.gameObject);
		play.InstructionPannel = Make("InstructionPannel", play.gameObject);
		level.ok_btn = Make("ok_btn", play.InstructionPannel);
		Make<char_enter>("goal");
		foreach (string name in new[] { "t_animal", "t_time", "instruction_text", "t_bullet", "t_bottle" })
			Make<Text>(name);
		Make<AudioSource>("gun_fire");
		Make<AudioSource>("bottle_break");
	}

	static void Result()
	{
		level_end end = Make<level_end>("level_end");
		end.levelComplete = Make("levelComplete", end.gameObject);
		end.levelFail = Make("levelFail", end.gameObject);
		foreach (string name in new[] { "t_time", "t_animals", "t_total" })
			Make<Text>(name, end.levelComplete);
		Make<Text>("Coin_text");
		Make<AudioSource>("Bg");
	}
}
