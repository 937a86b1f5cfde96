// The host's player: starts the game, runs its frames and turns typed commands into a player's taps.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Game
{
	public const float FrameTime = 0.02f;
	static bool started;
	static float pinchGap = 100;

	/// <summary>
	/// The ad network's reward callbacks: no tap reaches them, and no ad network runs here.
	/// </summary>
	static readonly string[] adRewards = { "FuelReward", "FreeCoinsReward", "OpenedRewardColor" };

	/// <summary>
	/// Starts the game at a scene: on first use registers the scenes and makes the AdsManager kept across them.
	/// </summary>
	public static void Load(string scene)
	{
		if (!started)
		{
			started = true;
			Scenes.Register();
			new GameObject("AdsManager").AddComponent<AdsManager>();
		}
		Time.timeScale = 1;
		SceneManager.LoadScene(scene);
		Time.RunFrame(FrameTime);
		Frame();
	}

	/// <summary>
	/// One frame; a scene loaded in it is told and gets one more, so its Start has run.
	/// </summary>
	public static void Frame()
	{
		string scene = SceneManager.GetActiveScene().name;
		Time.RunFrame(FrameTime);
		if (scene == SceneManager.GetActiveScene().name)
			return;
		Debug.Log("-- scene " + SceneManager.GetActiveScene().name);
		Time.RunFrame(FrameTime);
	}

	public static void Run(float seconds)
	{
		for (int i = 0; i < System.Math.Round(seconds / FrameTime); i++)
			Frame();
	}

	/// <summary>
	/// The scene's object of that name, an active one first.
	/// </summary>
	public static GameObject Find(string name) => SceneManager.objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();

	static GameObject Named(string name) => Find(name) ?? throw new System.ArgumentException("no object " + name);

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static object Value(string text) =>
		int.TryParse(text, out int i) ? i : float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : bool.TryParse(text, out bool b) ? b : (object)text;

	static Touch Finger(float x, float dx) => new Touch { phase = TouchPhase.Moved, position = new Vector2(x, 0), deltaPosition = new Vector2(dx, 0) };

	/// <summary>
	/// Runs one command as README lists them, then a frame (wait runs its own). A method is pressed as a button does:
	/// on the object's first script that has it, unless the object is hidden or its Button is not interactable.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : null;
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		switch (words[0])
		{
			case "wait":
				Run(Number(arg));
				return;
			case "key":
				Input.PressKey(System.Enum.Parse<KeyCode>(arg));
				break;
			case "enter":
				car.transform.position = Named(arg).transform.position;
				Named(arg).SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
				break;
			case "leave":
				Named(arg).SendMessage("OnTriggerExit", car.GetComponent<Collider>());
				break;
			case "drive":
				car.GetComponent<Rigidbody>().velocity = car.transform.forward * Number(arg);
				break;
			case "drag":
				float[] d = arg.Split(' ').Select(Number).ToArray();
				Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(d[0], d[1]) });
				break;
			case "pinch":
				float p = Number(arg);
				pinchGap += p;
				Input.SetTouches(Finger(0, -p / 2), Finger(pinchGap, p / 2));
				break;
			default:
				int dot = words[0].LastIndexOf('.');
				GameObject target = dot < 0 ? GameObject.FindGameObjectWithTag(Constants.MAIN_TAG) : Named(words[0].Substring(0, dot));
				string method = words[0].Substring(dot + 1);
				if (adRewards.Contains(method))
					Debug.Log(method + " is the ad network's to call");
				else if (!target.activeInHierarchy || target.GetComponent<UnityEngine.UI.Button>() && !target.GetComponent<UnityEngine.UI.Button>().interactable)
					Debug.Log(target.name + " can't be pressed now");
				else if (!target.components.OfType<MonoBehaviour>().Any(b => Engine.Call(b, method, arg == null ? null : Value(arg), arg != null)))
					Debug.Log("no script of " + target.name + " takes " + line.Trim());
				break;
		}
		Frame();
	}
}
