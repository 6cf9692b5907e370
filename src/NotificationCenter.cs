using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Observers register a method name; posting that name calls the method on each observer still alive.
/// </summary>
public class NotificationCenter {

	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter {
		get {
			if (defaultCenter == null) {
				defaultCenter = new NotificationCenter();
			}
			return defaultCenter;
		}
	}

	public void AddObserver(Component observer, string name) {
		if (!observers.ContainsKey(name)) {
			observers[name] = new List<Component>();
		}
		if (!observers[name].Contains(observer)) {
			observers[name].Add(observer);
		}
	}

	public void PostNotification(Component sender, string name) {
		if (!observers.ContainsKey(name)) {
			return;
		}
		// Destroyed observers are dropped; the others are called once each.
		observers[name].RemoveAll(observer => !observer);
		foreach (Component observer in observers[name].ToArray()) {
			if (observer) {
				observer.GetType().GetMethod(name).Invoke(observer, null);
			}
		}
	}
}
