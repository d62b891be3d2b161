// Stand-in for the Android plugins' event base: listeners by event name, raised by dispatch.
// The host or a test may call dispatch to raise what a service would, such as "authentication_failed".
using System;
using System.Collections.Generic;
using UnityEngine;

public class CEvent
{
	public readonly object data;

	public CEvent(object data) { this.data = data; }
}

public class EventDispatcher : MonoBehaviour
{
	private readonly Dictionary<string, List<Delegate>> m_listeners = new Dictionary<string, List<Delegate>>();

	public void addEventListener(string eventName, EventHandlerFunction handler) { Listeners(eventName).Add(handler); }

	public void addEventListener(string eventName, DataEventHandlerFunction handler) { Listeners(eventName).Add(handler); }

	public void removeEventListener(string eventName, EventHandlerFunction handler) { Listeners(eventName).Remove(handler); }

	public void removeEventListener(string eventName, DataEventHandlerFunction handler) { Listeners(eventName).Remove(handler); }

	public void dispatch(string eventName) { dispatch(eventName, null); }

	public void dispatch(string eventName, object data)
	{
		foreach (Delegate handler in Listeners(eventName).ToArray())
		{
			if (handler is EventHandlerFunction) ((EventHandlerFunction)handler)();
			else ((DataEventHandlerFunction)handler)(new CEvent(data));
		}
	}

	private List<Delegate> Listeners(string eventName)
	{
		List<Delegate> listeners;
		if (!m_listeners.TryGetValue(eventName, out listeners)) m_listeners[eventName] = listeners = new List<Delegate>();
		return listeners;
	}
}

/// <summary>
/// The plugins' singleton: made on first use, on a GameObject of its own in the scene.
/// </summary>
public class Singletone<T> : EventDispatcher where T : EventDispatcher
{
	private static T s_instance;

	public static T instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				s_instance = go.AddComponent<T>();
				Engine.Load(go);
			}
			return s_instance;
		}
	}

	public static bool IsDestroyed { get { return !ReferenceEquals(s_instance, null) && s_instance == null; } }
}
