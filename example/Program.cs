using System;
using System.Linq;
using System.Reflection;

// Plays the engine's part: `dotnet run --project example -- <scene> [values]` runs the class
// <Scene>Scene, whose static Run builds the scene from the values, steps frames and prints.
public static class Program
{
	public static int Main(string[] args)
	{
		string name = args.Length > 0 ? args[0] : string.Empty;
		Type scene = typeof(Program).Assembly.GetTypes().FirstOrDefault(t => string.Equals(t.Name, name + "Scene", StringComparison.OrdinalIgnoreCase));
		if (scene == null)
		{
			string[] names = typeof(Program).Assembly.GetTypes().Where(t => t.Name.EndsWith("Scene") && t.Name != "Scene").Select(t => t.Name.Substring(0, t.Name.Length - 5).ToLowerInvariant()).ToArray();
			Console.Error.WriteLine("usage: <scene> [values]; scenes: " + string.Join(", ", names));
			return 2;
		}
		scene.GetMethod("Run", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { args.Skip(1).ToArray() });
		return 0;
	}
}
