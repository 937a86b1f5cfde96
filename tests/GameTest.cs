// What each test starts from: no saved prefs, the game's log captured, and short names for the example's calls.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
	}

	public void Dispose() => Console.SetOut(console);

	protected string Log => log.ToString();
	protected static string Scene => SceneManager.GetActiveScene().name;
	protected static void Load(string scene) => Game.Load(scene);
	protected static GameObject Find(string name) => Game.Find(name);
	protected static bool Shown(string name) => Game.Find(name).activeInHierarchy;
	protected static string Text(string name) => Game.Find(name).GetComponent<Text>().text;
	protected static T MainScript<T>() where T : Component => GameObject.FindGameObjectWithTag(Constants.MAIN_TAG).GetComponent<T>();

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Game.Command(command);
	}

	/// <summary>
	/// Restart goes through the loading scene back to this one; menu goes to the menu.
	/// </summary>
	protected static void AssertRestartAndMenu(string loadingScene, string delay)
	{
		string scene = Scene;
		Do("OnBtnRestart");
		Assert.Equal(loadingScene, Scene);
		Do("wait " + delay);
		Assert.Equal(scene, Scene);
		Do("OnBtnMenu");
		Assert.Equal(Constants.MENU_SCENE, Scene);
	}

	/// <summary>
	/// Tilts the car, resets it through the named command and checks it stands upright, still facing its way.
	/// </summary>
	protected static void AssertResetRightsTheCar(string command)
	{
		Transform car = GameObject.FindGameObjectWithTag("Player").transform;
		car.rotation = Quaternion.Euler(30, 90, 0);
		Vector3 position = car.position;
		Do(command);
		Assert.Equal(1, Vector3.Dot(car.forward, Vector3.right), 3);
		Assert.True(car.position.y > position.y);
	}
}
