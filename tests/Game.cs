using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new run of the example player would: every static of the game and of the engine stand-in
/// back to its first value, the scenes registered, the Logo scene loaded and what the game prints captured.
/// </summary>
static class Game {
	static StringWriter output;

	public static void Start(RuntimePlatform platform = RuntimePlatform.LinuxPlayer) {
		foreach (Type type in typeof(GameController).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes()))
			if (!type.ContainsGenericParameters && !type.Name.StartsWith("<"))
				Reset(type);
		Console.SetOut(output = new StringWriter());
		Application.platform = platform;
		Player.Start();
	}

	/// <summary>
	/// Reflection runs a type initializer only once, so its body is called directly after the fields are cleared.
	/// </summary>
	static unsafe void Reset(Type type) {
		foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			if (!field.IsLiteral && !field.IsInitOnly)
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		if (type.TypeInitializer != null)
			((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
	}

	public static void Do(params string[] lines) {
		foreach (string line in lines)
			Player.Do(line);
	}

	/// <summary>
	/// Runs frames until done, at most that many.
	/// </summary>
	public static void RunUntil(Func<bool> done, int frames) {
		for (int i = 0; i < frames && !done(); i++)
			Do("frames 1");
		Assert.True(done());
	}

	public static void Tap(GameObject go) {
		Do("tap " + (Host.objects.IndexOf(go) + 1));
	}

	public static GameObject Find(string name) {
		return Host.objects.Find(go => go.name == name);
	}

	/// <summary>
	/// What the game printed since the last call.
	/// </summary>
	public static string Printed() {
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}
}
