using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// J01: the first scene's LoadingManager puts each Prefabs/Common manager under "Common" once, then
// GameController moves to the title (a new player too, who is still in the tutorial).
public class J01_StartUp : HostTest
{
	[Fact]
	public void J01_StartUp_LoadsEachManagerOnceThenTitle()
	{
		GameHost.Boot();

		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Equal("Title", Singleton<GameController>.Instance.currentScene);
		Assert.Null(GameObject.FindGameObjectWithTag(TagName.LoadingManager));
		Assert.NotNull(GameObject.FindGameObjectWithTag(TagName.ChallengePopupQueue));
		// The title loads the same list again once its resources are in: nothing is made twice.
		TitleManager title = GameObject.FindGameObjectWithTag(TagName.TitleManager).GetComponent<TitleManager>();
		Assert.True(EngineHost.StepUntil(() => HostTools.Get<bool>(title, "resourceLoadFinish"), 300));
		EngineHost.Step();
		Transform common = GameObject.Find("Common").transform;
		List<string> children = new List<string>();
		for (int i = 0; i < common.childCount; i++)
			children.Add(common.GetChild(i).name);
		foreach (string path in ResourceFileName.Prefab_Resources.Prefab_List.Where(p => p.Contains("Prefabs/Common")))
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			// The cheat menu and the log console remove themselves from a release build.
			Assert.True(children.Count(c => c == name || c == name + "(Clone)") == (name == "Cheat" || name == "DebugLog" ? 0 : 1), name);
		}
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: ") || l.StartsWith("Error: "));
	}
}
