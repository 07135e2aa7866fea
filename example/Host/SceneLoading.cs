// The first scene, as its scene file would hold it: the object "Common" with the GUI roots that
// outlive scene loads, the ChallengePopupQueue, the main camera, and the LoadingManager with the
// list of common prefabs it instantiates under "Common".
using System;
using System.Collections.Generic;
using UnityEngine;
using static HostTools;
using static GameHost;

public static partial class GameScenes
{
	// The Prefabs/Common paths of ResourceFileName, SaveManager first: the others load their saves in Start.
	static string[] CommonPrefabNames()
	{
		List<string> names = new List<string>(Array.FindAll(ResourceFileName.Prefab_Resources.Prefab_List, p => p.Contains("Prefabs/Common")));
		names.Remove(ResourceFileName.Prefab_Resources.Prefabs_Common_SaveManager);
		names.Insert(0, ResourceFileName.Prefab_Resources.Prefabs_Common_SaveManager);
		return names.ToArray();
	}

	public static void Loading()
	{
		GameObject common = Child(null, "Common");
		common.AddComponent<Common>();
		UIRoot top = Child<UIRoot>(common, "TopGUIRoot", TagName.TopGUIRoot);
		Child<UIRoot>(common, "BackGUIRoot", TagName.BackGUIRoot);
		Child<Camera>(common, "Main Camera", TagName.MainCamera);

		ChallengePopupQueue queue = Child<ChallengePopupQueue>(null, "ChallengePopupQueue", TagName.ChallengePopupQueue);
		Set(queue, "guiRoot", top);
		// ChallengePopUI brings the AudioSource it requires.
		Set(queue, "popPrefab", Placeholder<ChallengePopUI>("ChallengePopUI", pop => {
			Set(pop, "frameSprite", Child<UISprite>(pop.gameObject, "Frame"));
			Set(pop, "titleLabel", Child<UILabel>(pop.gameObject, "Title"));
		}));

		LoadingManager loading = Child<LoadingManager>(null, "LoadingManager", TagName.LoadingManager);
		loading.commonPrefabNames = CommonPrefabNames();
		Set(loading, "loadingImagePrefab", Placeholder<UISprite>("LoadingImage"));
		Set(loading, "imageRoot", Child<UIWidget>(null, "ImageRoot"));
	}
}
