// The start: plays Unity's part (example/Host) and runs the game's own code from its first scene
// through the title to stage select, then ends by itself. Exit code 0 when stage select was reached.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main()
	{
		// Saves (PlayerPrefs) go to ./saves under the current folder: the repo root when run as
		// `dotnet run --project example` from there. Delete it to start as a new player.
		EngineHost.Reset(Path.Combine(Directory.GetCurrentDirectory(), "saves"));
		string shown;
		try
		{
			GameHost.Boot();
			GameHost.ToStageSelect();
			// The first run opens the first help page at once; a later run's login bonus opens after its telop.
			EngineHost.StepUntil(() => HelpWindow.Instance.isShowHelp() || LoginBonusShown(), 300);
			shown = HelpWindow.Instance.isShowHelp() ? "help page " + ShownHelp()
				: LoginBonusShown() ? "login bonus" : "stage select";
		}
		catch (InvalidOperationException e)
		{
			Console.WriteLine(e.Message);
			return 1;
		}
		// Each line of the game's log was printed as it came (EngineHost.LogLines keeps them).
		Console.WriteLine("Log: " + EngineHost.LogLines.Count + " lines, "
			+ EngineHost.LogLines.FindAll(l => l.StartsWith("Error: ") || l.StartsWith("Exception: ")).Count + " errors");
		Console.WriteLine("Shown: " + shown);
		if (HelpWindow.Instance.isShowHelp())
			ReadTutorialHelp();
		EngineHost.RaiseApplicationQuit();
		return 0;
	}

	// Taps through the tutorial's help pages as a player would, so that the next run goes past them.
	static void ReadTutorialHelp()
	{
		GameObject next = HostTools.Get<GameObject>(HelpWindow.Instance, "nextButton");
		GameObject close = HostTools.Get<GameObject>(HelpWindow.Instance, "closeButton");
		while (HelpWindow.Instance.isShowHelp())
		{
			string page = ShownHelp();
			EngineHost.Send(next.activeSelf ? next : close, "OnClick");
			EngineHost.Step();
			if (!HelpWindow.Instance.isShowHelp() || ShownHelp() != page)
				Console.WriteLine("Read help page " + page);
		}
		Console.WriteLine("Tutorial step: " + Singleton<GameController>.Instance.tutorialStep);
	}

	static bool LoginBonusShown()
	{
		return HostTools.Get<UIWidget>(SS_LoginBonus.Instance, "frame").gameObject.activeSelf;
	}

	static string ShownHelp()
	{
		GameObject[] helps = HostTools.Get<GameObject[]>(HelpWindow.Instance, "helps");
		int i = Array.FindIndex(helps, h => h.activeSelf);
		return ((HelpEnum)i).ToString();
	}
}
