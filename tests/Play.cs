using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Base of the tests: the example's scene set-ups and typed input, with what the
/// stand-ins print caught in log.</summary>
public abstract class Play {
	protected readonly StringWriter log = new StringWriter ();

	protected Play () {
		Console.SetOut (log);
		Host.Setup ();
		GameManager.Instance = new GameManager ();
	}

	protected static void Do (params string[] lines) {
		foreach (string line in lines) Host.Do (line);
	}

	protected static GameObject Get (string name) { return Engine.objects.First (o => o.name == name); }

	/// <summary>Drags from an object's spot to a point.</summary>
	protected static void DragTo (string name, float x, float y) {
		Vector3 p = Get (name).transform.position;
		Do (FormattableString.Invariant ($"drag {p.x} {p.y} {x} {y}"));
	}

	protected static void At (float x, float y, string name) {
		Vector3 p = Get (name).transform.position;
		Assert.Equal (x, p.x, 2);
		Assert.Equal (y, p.y, 2);
	}

	protected int Count (string line) { return log.ToString ().Split ('\n').Count (l => l.EndsWith (line)); }
}
