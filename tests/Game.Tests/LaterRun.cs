using System;
using UnityEngine;
using Xunit;
using static HostTools;

// A later run of the game: the tutorial is over and today's login bonus was taken, as the saves of
// an earlier run would have it (today's bonus may be left to take); boot and tap the title through
// to stage select.
public static class LaterRun
{
	// Writes the saves before the game starts: the tutorial over, today's login bonus taken when
	// bonusTaken, and whatever more adds.
	public static void Saves(bool bonusTaken, Action more = null)
	{
		GameObject go = null;
		EngineHost.Build(() => go = Child<SaveManager>(null, "SaveManager").gameObject);
		SaveManager.TutorialStep.load();
		SaveManager.TutorialStep.save(TutorialStepEnum.TutorialEnd);
		if (bonusTaken) {
			SaveManager.LoginBonus.load();
			SaveManager.LoginBonus.save(DateTime.Now);
		}
		if (more != null) more();
		UnityEngine.Object.DestroyImmediate(go);
	}

	public static void ToStageSelect(bool bonusTaken = true)
	{
		Saves(bonusTaken);
		GameHost.Boot();
		GameHost.ToStageSelect();
	}

	public static T Screen<T>() where T : ISceneManager
	{
		return GameObject.FindGameObjectWithTag("SceneManager").GetComponent<T>();
	}

	public static MainFrameManager MainFrame()
	{
		return GameObject.FindGameObjectWithTag("MainFrameManager").GetComponent<MainFrameManager>();
	}

	// The move is over and the cut-ins have faded out (a player cannot tap through them).
	public static bool MovedTo(string scene)
	{
		GameController gc = Singleton<GameController>.Instance;
		return EngineHost.StepUntil(() => GameHost.IsShown(scene)
			&& Get<GameObject>(Get<DispLoadingCut>(gc, "titleCutin"), "panel") == null
			&& Get<GameObject>(Get<DispLoadingCut>(gc, "battleStartCutin"), "panel") == null, 600);
	}
}
