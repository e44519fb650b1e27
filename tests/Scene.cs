using UnityEngine;

// The engine's state is static: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
	protected Scene() => Host.Reset();

	// A scene object with the named component.
	protected static T Make<T>(string name, float x = 0, float y = 0) where T : Component, new() => Make(name, x, y).AddComponent<T>();

	protected static GameObject Make(string name, float x = 0, float y = 0)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	protected static GameObject Prefab(string name, string tag)
	{
		var g = Host.Prefab(name);
		g.tag = tag;
		return g;
	}

	// A 2D body with a 1x1 box, left to float where it is put.
	protected static Rigidbody2D Body(string name, float x, float y)
	{
		var body = Make<Rigidbody2D>(name, x, y);
		body.gravityScale = 0;
		body.gameObject.AddComponent<Collider2D>();
		return body;
	}

	protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) =>
		Assert.True(Vector3.Distance(expected, actual) <= within, $"expected {expected}, was {actual}");

	protected static void Frame() => Host.Frame(1f / 64);
}
