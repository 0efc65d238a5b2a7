using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as a new process would: the game's statics back to their first values, then the
/// start's scene (or a bare scene) loaded.
/// </summary>
public static class Play
{
	static readonly Dictionary<FieldInfo, object> first = new Dictionary<FieldInfo, object>();

	public static void Fresh()
	{
		if (first.Count == 0)
			foreach (System.Type t in new[] { typeof(Config), typeof(GoogleAnalytics) }.SelectMany(a => a.Assembly.GetTypes()))
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly && !t.ContainsGenericParameters)
						first[f] = f.GetValue(null) is System.Collections.IList ? null : f.GetValue(null);
		foreach (var pair in first) pair.Key.SetValue(null, pair.Value);
		GoogleAnalytics.Events = new List<string>();
		Host.Clear();
	}

	/// <summary>The start's scene, a second of frames, then free roam.</summary>
	public static void Game()
	{
		Fresh();
		GameScene.Build();
		Host.Run(0.2f);
	}
}
