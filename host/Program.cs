// The start: plays Unity's part. It loads the splash scene, runs frames in real time (fixed step
// 0.02 s) and takes commands from standard input, one a line; the end of input quits.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Sceny.Zaregistruj();
		UnityEngine.SceneManagement.SceneManager.sceneLoaded += (s, m) => System.Console.WriteLine("-- scene " + s.name);
		EngineHost.Spusti(Sceny.PrvaScena);
		BlockingCollection<string> riadky = new BlockingCollection<string>();
		Thread citac = new Thread(() =>
		{
			string r;
			while ((r = System.Console.ReadLine()) != null) riadky.Add(r);
			riadky.CompleteAdding();
		});
		citac.IsBackground = true;
		citac.Start();

		Prikazy prikazy = new Prikazy(System.Console.Out);
		Stopwatch hodiny = Stopwatch.StartNew();
		double cas = 0;
		while (!prikazy.Koniec && !EngineHost.Ukoncena)
		{
			string riadok;
			if (prikazy.Caka <= 0 && riadky.TryTake(out riadok)) { prikazy.Vykonaj(riadok); continue; }
			if (prikazy.Caka <= 0 && riadky.IsCompleted) break;
			cas += Time.fixedDeltaTime;
			while (hodiny.Elapsed.TotalSeconds < cas) Thread.Sleep(1);
			EngineHost.Krok();
			prikazy.Caka -= Time.fixedDeltaTime;
		}
		// As Unity's player does at quit.
		PlayerPrefs.Save();
	}
}
