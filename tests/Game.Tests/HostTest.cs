using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine anew over a save folder of its own.
public abstract class HostTest : IDisposable
{
	protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected HostTest()
	{
		EngineHost.Reset(saveFolder);
	}

	// Unity closing and starting again over the same saves.
	protected void Restart()
	{
		EngineHost.RaiseApplicationQuit();
		EngineHost.Reset(saveFolder);
	}

	// A player's tap on the game's own button (NGUIButton) on c, or at path under it: pressed, then
	// released over it, as UICamera sends a touch.
	protected static void Tap(Component c, string path = null)
	{
		GameObject button = path == null ? c.gameObject : c.transform.FindChild(path).gameObject;
		UICamera.currentTouch = new UICamera.MouseOrTouch { pressed = button };
		UICamera.hoveredObject = button;
		EngineHost.Send(button, "OnPress", true);
		EngineHost.Send(button, "OnPress", false);
	}

	public void Dispose()
	{
		EngineHost.Reset(saveFolder);
		try { Directory.Delete(saveFolder, true); } catch (IOException) { }
	}
}
