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

	public void Dispose()
	{
		EngineHost.Reset(saveFolder);
		try { Directory.Delete(saveFolder, true); } catch (IOException) { }
	}
}
