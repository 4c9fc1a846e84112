using System.Collections.Generic;
using n_level_handelling;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes as a player would: fresh prefs and flags, then commands.</summary>
static class Play
{
	public static readonly List<string> printed = new List<string>();

	public static void Scene(int index, params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll();
		foreach (var pref in prefs)
			PlayerPrefs.SetInt(pref.key, pref.value);
		mainUI.is_music = mainUI.isNotShowAdd = false;
		playUI.isTime = playUI.is_comp_level = false;
		level_handelling.is_complete = false;
		Advertisement.isInitialized = false;
		Time.timeScale = 1;
		Engine.quit = false;
		Engine.Print = printed.Add;
		printed.Clear();
		Example.Register();
		Engine.Load(index);
		Engine.Frame();
	}

	/// <summary>The same scene built again, as when it is loaded a second time in a run.</summary>
	public static void Again()
	{
		Engine.Load(Engine.buildIndex);
		Engine.Frame();
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Example.Command(command);
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static float Volume(string name)
	{
		return GameObject.Find(name).GetComponent<AudioSource>().volume;
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}
}
