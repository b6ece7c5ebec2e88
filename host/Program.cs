// Plays the Unity player's part and no more: it holds the scenes that the editor would, loads
// LoadScene, then reads commands from standard input and runs a frame after each.
using System;
using System.Globalization;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Seconds per frame: Engine.Frame adds this, scaled by Time.timeScale, to Time.time, so eight
	/// frames make one second.
	/// </summary>
	public const float FrameLength = 0.125f;

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	public static void Start()
	{
		// Builders run inside Engine.Frame with loading set, so Awake and OnEnable wait until
		// every object of the scene exists and is wired.
		Engine.Scenes["LoadScene"] = () => new GameObject("LoadWaiting").AddComponent<LoadWaiting>();
		Engine.Scenes["HomeScene"] = HomeScene;
		// This is wrapped in a lambda because GameScene returns its coin label and an Action
		// returns nothing.
		Engine.Scenes["PlayScene"] = () => GameScene();
		SceneManager.LoadSceneAsync("LoadScene", LoadSceneMode.Single);
		// The first frame swaps in LoadScene, and a scene that it asks for becomes current on the
		// second, so PlayScene or HomeScene is current when Start returns.
		Frames(2);
	}

	static T Add<T>(string name, bool active = true) where T : Component, new()
	{
		var o = new GameObject(name);
		// This is set before the component is added, so an inactive object's behaviours get Awake
		// and OnEnable only when it is shown later, for instance by the open command.
		o.SetActive(active);
		return o.AddComponent<T>();
	}

	// The objects that every game scene holds; returns the coin label.
	static Text GameScene()
	{
		Add<AudioSource>("MusicController").gameObject.AddComponent<MusicController>().MenuClip = new AudioClip { name = "menu_music" };
		var sound = Add<AudioSource>("SoundController").gameObject.AddComponent<SoundController>();
		sound.ClickClip = new AudioClip { name = "click" };
		sound.CoinsClip = new AudioClip { name = "coins" };
		Add<EffectController>("EffectController");
		Add<FacebookBase>("FacebookBase");
		var coins = Add<Text>("CoinNum");
		coins.gameObject.AddComponent<CoinCount>().CoinNum = coins;
		var puzzle = Add<PuzzleManager>("PuzzleManager");
		puzzle.WatchVideoAlert = Add<Image>("WatchVideoAlert", false);
		puzzle.CoinNum = coins;
		var toast = Add<Toast>("Toast", false);
		toast.tipText = toast.gameObject.AddComponent<Text>();
		return coins;
	}

	static void HomeScene()
	{
		var home = Add<Home>("Home");
		home.CoinNum = GameScene();
		home.QuitUI = Add<QuitWinUI>("QuitUI", false).gameObject;
		home.QuitYesButton = new GameObject("QuitYesButton");
		home.QuitNoButton = new GameObject("QuitNoButton");
		home.SettingsUI = Add<Image>("SettingsUI", false);
		home.PlayButton = Add<Image>("PlayButton");
		home.DailyBonusUI = new GameObject("DailyBonusUI");
		home.DailyBonusUI.SetActive(false);
		home.ClaimButton = new GameObject("ClaimButton");
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) {
			// The name is printed before the frame because Engine.Frame clears Next when it swaps
			// the scene.
			if (Engine.Next != null)
				Console.WriteLine("scene " + Engine.Next);
			Engine.Frame(FrameLength);
		}
	}

	public static void Do(string line)
	{
		// The line splits into at most three parts, so a click's argument keeps its spaces: click
		// Toast.ShowText Hello there passes Hello there.
		var word = line.Split(' ', 3);
		switch (word[0]) {
		case "click":
			var name = word[1].Split('.');
			// Inactive objects are searched too; the exact runtime type name must match, and the
			// first match wins.
			var target = Engine.Behaviours(false).FirstOrDefault(c => c.GetType().Name == name[0]);
			var method = target?.GetType().GetMethod(name[1]);
			if (method == null)
				Console.WriteLine("no " + word[1] + " in " + Engine.Scene);
			else
				method.Invoke(target, word.Length > 2 ? new object[] { word[2] } : null);
			break;
		case "key":
			// Engine.Frame clears Key at the end of each frame, so the key is down only during the
			// frame that ends this command.
			Engine.Key = Enum.Parse<KeyCode>(word[1]);
			break;
		case "wait":
			// One frame is taken off because every command runs one more frame at the end: wait
			// 0.5 gives 4 - 1 = 3 frames here plus 1, which is half a second.
			Frames((int)(float.Parse(word[1], CultureInfo.InvariantCulture) / FrameLength) - 1);
			break;
		case "pause":
			foreach (var b in Engine.Behaviours())
				Engine.Send(b, "OnApplicationPause");
			break;
		case "fb":
			FB.Answer = word[1];
			break;
		case "open":
			Engine.Objects.FirstOrDefault(o => o.name == word[1])?.SetActive(true);
			break;
		case "show":
			foreach (var o in Engine.Objects)
				Console.WriteLine(o.name + (o.activeSelf ? "" : " (inactive)") + " scale " + o.transform.localScale + " position " + o.transform.localPosition + (o.GetComponent<Text>() is Text text ? " text \"" + text.text + "\"" : ""));
			break;
		default:
			Console.WriteLine("commands: click Type.Method [text], key Escape, wait SECONDS, pause, fb posted|cancelled|error|empty, open NAME, show");
			break;
		}
		Frames(1);
	}
}
