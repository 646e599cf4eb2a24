using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes the game loads, built in code: each builder creates the objects that scene's scripts
/// look up and wires their fields as the Unity scene file would. Art and sounds are blank
/// placeholders. Tests build their scenes with the same builders.
/// </summary>
public static class Scenes
{
	public const string boot = "Boot";
	public const string mainMenu = "Main Menu";
	public const string gamePlay = "GamePlay";

	/// <summary>
	/// How many placeholder sprites or clips a Sprite[] / AudioClip[] field gets when the builder
	/// does not size it itself (the scripts index such arrays by tier 0-2, kitchen 0-4, language
	/// 0-6 or spin slot 0-7).
	/// </summary>
	public const int placeholderCount = 8;

	public static void registerAll()
	{
		Host.registerScene(boot, buildBoot);
		Host.registerScene(mainMenu, buildMainMenu);
		Host.registerScene(gamePlay, () => buildGamePlay(0));
	}

	#region helpers

	/// <summary>
	/// A new object under parent (or at the root) with the given components, each filled in as Unity
	/// fills a component read from a scene (see serializedDefaults).
	/// </summary>
	public static GameObject make(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent);
		}
		foreach (Type type in components)
		{
			addComponent(go, type);
		}
		return go;
	}

	public static GameObject make(string name, GameObject parent, params Type[] components)
	{
		return make(name, parent == null ? null : parent.transform, components);
	}

	public static T add<T>(GameObject go) where T : Component, new()
	{
		T component = go.AddComponent<T>();
		serializedDefaults(component);
		return component;
	}

	/// <summary>A new object named name under parent, carrying T; returns the T.</summary>
	public static T obj<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return add<T>(make(name, parent));
	}

	static Component addComponent(GameObject go, Type type)
	{
		MethodInfo addMethod = typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(type);
		Component component = (Component)addMethod.Invoke(go, null);
		serializedDefaults(component);
		return component;
	}

	public static GameObject off(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	public static Image image(string name, GameObject parent)
	{
		return obj<Image>(name, parent);
	}

	/// <summary>An image that plays an Animation when the bar shows a new value.</summary>
	public static Image animatedImage(string name, GameObject parent)
	{
		Image img = image(name, parent);
		add<Animation>(img.gameObject);
		return img;
	}

	public static Text text(string name, GameObject parent, string value = "")
	{
		Text t = obj<Text>(name, parent);
		t.text = value;
		return t;
	}

	/// <summary>A Text whose label goes through the localization packs.</summary>
	public static Text localizedText(string name, GameObject parent, string key)
	{
		Text t = text(name, parent, key);
		add<LocalizedText>(t.gameObject);
		return t;
	}

	/// <summary>A text that sits inside its own panel (the scripts switch text.transform.parent).</summary>
	public static Text textInPanel(string name, GameObject parent, string value = "")
	{
		return text(name, make(name + "Panel", parent), value);
	}

	/// <summary>A tappable button: an Image for the raycast and a Button wired to onClick.</summary>
	public static GameObject button(string name, GameObject parent, UnityAction onClick)
	{
		GameObject go = make(name, parent, typeof(Image), typeof(Button));
		if (onClick != null)
		{
			go.GetComponent<Button>().onClick.AddListener(onClick);
		}
		return go;
	}

	/// <summary>A dialogue inside its own backdrop (the scripts switch dialogue.transform.parent).</summary>
	public static GameObject dialogue(string name, GameObject parent)
	{
		GameObject backdrop = off(make(name + "Backdrop", parent, typeof(Image)));
		return off(make(name, backdrop, typeof(Image)));
	}

	public static Transform point(string name, GameObject parent, float x, float y)
	{
		Transform t = make(name, parent).transform;
		t.localPosition = new Vector3(x, y, 0f);
		return t;
	}

	public static T[] array<T>(int count, Func<int, T> make)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++)
		{
			items[i] = make(i);
		}
		return items;
	}

	public static Sprite[] sprites(int count)
	{
		return array(count, i => new Sprite());
	}

	/// <summary>
	/// What Unity gives a component read from a scene before any script runs: serialized strings
	/// are "", arrays and lists exist, [Serializable] plain classes are built; here art and sound
	/// fields also get blank placeholders. Only fields still null are filled, so what a builder
	/// sets afterwards wins.
	/// </summary>
	public static void serializedDefaults(object target)
	{
		for (Type type = target.GetType(); type != null && type.Namespace == null; type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (field.IsInitOnly || field.IsNotSerialized || (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null))
				{
					continue;
				}
				if (field.GetValue(target) != null)
				{
					continue;
				}
				object value = defaultValue(field.FieldType);
				if (value != null)
				{
					field.SetValue(target, value);
				}
			}
		}
	}

	static object defaultValue(Type type)
	{
		if (type == typeof(string))
		{
			return "";
		}
		if (type == typeof(Sprite) || type == typeof(AudioClip))
		{
			return Activator.CreateInstance(type);
		}
		if (type.IsArray)
		{
			Type element = type.GetElementType();
			int count = element == typeof(Sprite) || element == typeof(AudioClip) ? placeholderCount : 0;
			Array items = Array.CreateInstance(element, count);
			for (int i = 0; i < count; i++)
			{
				items.SetValue(Activator.CreateInstance(element), i);
			}
			return items;
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			IList items = (IList)Activator.CreateInstance(type);
			Type element = type.GetGenericArguments()[0];
			if (element == typeof(Sprite) || element == typeof(AudioClip))
			{
				for (int i = 0; i < placeholderCount; i++)
				{
					items.Add(Activator.CreateInstance(element));
				}
			}
			return items;
		}
		if (type.IsClass && !type.IsAbstract && type.Namespace == null && type.IsSerializable && !typeof(UnityEngine.Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
		{
			object value = Activator.CreateInstance(type);
			serializedDefaults(value);
			return value;
		}
		return null;
	}

	#endregion
}
