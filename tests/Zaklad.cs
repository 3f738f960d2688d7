// What every test shares: tests run one at a time (the engine is global) and keep their saves in
// a folder of their own.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Zaklad : IDisposable
{
	protected readonly string priecinok = Path.Combine(Path.GetTempPath(), "hra_testy_" + Guid.NewGuid().ToString("N"));

	protected Zaklad()
	{
		Environment.SetEnvironmentVariable("HRA_DATA", priecinok);
		EngineHost.Spusti(null);
	}

	public virtual void Dispose()
	{
		if (Directory.Exists(priecinok)) Directory.Delete(priecinok, true);
	}
}
