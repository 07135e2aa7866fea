using UnityEngine;
using Xunit;
using static HostTools;

// ISceneManager's show/hide contract, through the stage select screen: hide calls finalize (which
// keeps the map's scroll position), deactivates and calls back after the animation; show activates,
// calls initialize (which puts the map back) and calls back after the animation; at once with time 0.
public class SceneContract : HostTest
{
	[Fact]
	public void SceneContract_ShowAndHideCallBackOnceAfterTheirAnimation()
	{
		GameHost.Boot();
		GameHost.ToStageSelect();
		StageSelectManager screen = GameObject.FindGameObjectWithTag("SceneManager").GetComponent<StageSelectManager>();
		GameObject root = screen.gameObject;
		Transform field = Get<SS_FitScalingStageField>(screen, "stageFieldLv1").transform;
		Vector3 scrolled = field.position + new Vector3(0f, -50f, 0f);
		field.position = scrolled;

		int hidden = 0, shown = 0;
		screen.hide(() => hidden++, 0.4f);
		Assert.False(screen.isShow);
		EngineHost.Step(6);
		Assert.True(root.activeSelf);
		Assert.Equal(0, hidden);
		EngineHost.Step(8);
		Assert.False(root.activeSelf);
		Assert.Equal(1, hidden);

		field.position = Vector3.zero;
		screen.show(() => shown++, 0.4f, 1);
		Assert.True(root.activeSelf);
		Assert.True(screen.isShow);
		Assert.Equal(scrolled.y, field.position.y);
		EngineHost.Step(6);
		Assert.Equal(0, shown);
		EngineHost.Step(8);
		Assert.Equal(1, shown);

		// With no animation time both call back at once, and only once.
		screen.hide(() => hidden++, 0f);
		Assert.False(root.activeSelf);
		Assert.Equal(2, hidden);
		screen.show(() => shown++, 0f, 1);
		Assert.True(root.activeSelf);
		Assert.Equal(2, shown);
		EngineHost.Step(20);
		Assert.Equal(2, hidden);
		Assert.Equal(2, shown);
		Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("Exception: "));
	}
}
