// Stands in for the SocialConnector sharing plugin. No share sheet opens: each share is logged and
// kept in Shares.
using System.Collections.Generic;
using UnityEngine;

public static class SocialConnector {
	static readonly List<(string text, string url, string textureUrl)> shares = new List<(string text, string url, string textureUrl)>();

	/// <summary>Every share asked for, in order (read by tests).</summary>
	public static IReadOnlyList<(string text, string url, string textureUrl)> Shares { get { return shares; } }

	public static void Share(string text, string url, string textureUrl){
		shares.Add((text, url, textureUrl));
		Debug.Log("SocialConnector stand-in: share \"" + text + "\" url " + url + " image " + textureUrl);
	}
}
