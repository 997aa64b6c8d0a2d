using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts clean: no saved values, an empty scene, fresh asset placeholders and no dialog
/// handlers left from another test. The helpers do the engine's part.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Application.LoadLevelAsync("Empty");
		Resources.assets.Clear();
		Time.timeScale = 1;
		foreach (Type dialog in new[] { typeof(MatchFeeDialogListener), typeof(InsufficientAmountDialogListener), typeof(AlertDialogManager) })
		{
			dialog.GetField("AlertDialogConfirmButtonClicked", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}
	}

	protected static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		if (parent != null)
		{
			g.transform.parent = parent.transform;
		}
		return g;
	}

	protected static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// The components of a prefab kept under path, as the engine's asset folder holds it.
	/// </summary>
	protected static T Prefab<T>(string path) where T : Component, new()
	{
		return ((GameObject)Resources.Load(path)).AddComponent<T>();
	}

	/// <summary>
	/// Awake for all, then Start for all, as the engine does for a scene it loads.
	/// </summary>
	protected static void Run(params GameObject[] objects)
	{
		foreach (string message in new[] { "Awake", "Start" })
		{
			foreach (GameObject g in objects)
			{
				g.SendMessage(message);
			}
		}
	}

	protected static bool InScene(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static HeaderMenuListener Header()
	{
		HeaderMenuListener header = Add<HeaderMenuListener>("Header");
		header.gameObject.tag = "Header";
		header.coinsLabel = Add<UILabel>("Coins", header.gameObject);
		header.homeButton = Obj("Home", header.gameObject);
		Run(header.gameObject);
		return header;
	}

	/// <summary>
	/// The entry fee dialog prefab with its labels and close button.
	/// </summary>
	protected static void FeeDialogPrefab()
	{
		MatchFeeDialogListener dialog = Prefab<MatchFeeDialogListener>("SubMenus/EntryFeeDialog");
		dialog.descriptionLabel = Add<UILabel>("Fee", dialog.gameObject);
		dialog.winningPrizeLabel = Add<UILabel>("Prize", dialog.gameObject);
		dialog.rewardLabel = Add<UILabel>("Reward", dialog.gameObject);
		dialog.closeButton = Obj("Close", dialog.gameObject);
	}

	protected static MatchFeeDialogListener FeeDialog()
	{
		return GameObject.Find("EntryFeeDialog(Clone)").GetComponent<MatchFeeDialogListener>();
	}
}
