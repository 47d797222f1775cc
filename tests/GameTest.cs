// The tests' shared start: each test runs the game as the host joins it, on a fresh engine and its own saved
// progress, and reads back what the game shows.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".prefs");
	protected readonly StringWriter log = new StringWriter();
	protected readonly Commands input = new Commands();

	// Starts (or restarts) the game at that scene, as a new run of the program on the same saved progress:
	// the game's and the plug-ins' static state goes back to how a fresh process has it.
	protected void Start(int scene = 0)
	{
		foreach (Type t in typeof(GlobalSettings).Assembly.GetTypes().Concat(typeof(Prime31.GoogleIAB).Assembly.GetTypes()))
		{
			if (t.Namespace == "UnityEngine" || t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
			// Invoking a type initializer through reflection is a no-op once it has run; a call from IL runs it again.
			if (t.TypeInitializer == null) continue;
			var init = new System.Reflection.Emit.DynamicMethod("init", null, Type.EmptyTypes, t, true);
			System.Reflection.Emit.ILGenerator il = init.GetILGenerator();
			il.Emit(System.Reflection.Emit.OpCodes.Call, t.TypeInitializer);
			il.Emit(System.Reflection.Emit.OpCodes.Ret);
			init.Invoke(null, null);
		}
		Engine.Log = log;
		Scenes.Start(prefs, scene);
	}

	// Host commands, one a line, as `dotnet run --project host` takes them.
	protected void Do(params string[] lines)
	{
		foreach (string line in lines) input.Run(line);
	}

	protected static int Scene => Application.loadedLevel;

	protected static T Script<T>() where T : Component =>
		Engine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

	protected static Transform Obj(string name) => Commands.Find(name);

	// The text of the named TextMesh (shown or not).
	protected static string Text(string name) => Obj(name).GetComponent<TextMesh>().text;

	// The lines of a job's host input file (tests/jobs).
	protected static string[] JobLines(string file) => File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "jobs", file));

	// Feeds the job's input file to the game; at the file's n-th `show` runs checks[n].
	protected void Play(string job, params Action[] checks)
	{
		int n = 0;
		foreach (string line in JobLines(job))
		{
			Do(line);
			if (line.Trim() == "show" && n < checks.Length) checks[n++]();
		}
		Assert.Equal(checks.Length, n);
	}

	// Whether an enabled camera shows the named object.
	protected static bool Seen(string name) => Obj(name) != null && Obj(name).GetComponent<Renderer>().isVisible;

	// What the game printed on lines that start with prefix, the prefix cut off.
	protected string[] Printed(string prefix) =>
		log.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(prefix)).Select(l => l.Substring(prefix.Length)).ToArray();

	// The texts that `show` prints.
	protected static string Shown => string.Join("\n", Commands.Texts());

	public void Dispose()
	{
		Engine.Log = Console.Out;
		PlayerPrefs.Save();
		File.Delete(prefs);
	}
}
