// The one shared helper: builds the few objects a scene holds for the scripts under test.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
	protected Game() { Host.Reset(); }

	/// <summary>A scene object with the component; its blank references wired as the scene sets them.</summary>
	protected static T Add<T>(string name = null) where T : Component
	{
		var c = new GameObject(name ?? typeof(T).Name).AddComponent<T>();
		Host.Wire(c);
		return c;
	}

	/// <summary>A tappable object: a unit box collider at screen (x, y).</summary>
	protected static GameObject Box(string name, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<BoxCollider>();
		return go;
	}

	protected static void Tap(string name) { Host.Tap(GameObject.Find(name)); Host.Frame(); }

	/// <summary>Delivers a trigger (or collision) message from the other object's collider.</summary>
	protected static void Touch(Component target, GameObject other, string message = "OnTriggerEnter")
	{
		Collider c = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
		target.gameObject.SendMessage(message, message.StartsWith("OnCollision") ? (object)new Collision { collider = c } : c);
	}

	/// <summary>A car with a CarBody child and the parts the spawners and race scripts use.</summary>
	protected static GameObject Car(string name, bool prefab = true, bool race = true)
	{
		GameObject car = prefab ? Host.Prefab(name) : new GameObject(name);
		var body = new GameObject("CarBody");
		body.AddComponent<MeshRenderer>();
		body.transform.SetParent(car.transform);
		var main = new GameObject("MainBody");
		main.AddComponent<BoxCollider>();
		main.transform.SetParent(car.transform);
		car.AddComponent<Customizations>();
		if (!race) return car;
		car.AddComponent<HitAndRun>().enabled = false;
		car.AddComponent<DisableOpponent>();
		car.AddComponent<EVP.RigidbodyPause>();
		car.AddComponent<EVP.VehicleStandardInput>();
		car.AddComponent<EVP.VehicleRandomInput>().enabled = false;
		car.AddComponent<Rigidbody>();
		car.AddComponent<TNObject>();
		return car;
	}

	protected static bool Shown(GameObject go) { return go.activeSelf; }
}
