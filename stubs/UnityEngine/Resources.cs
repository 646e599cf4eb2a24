// Stand-in for the Unity engine: Resources.Load of text assets, TextAsset, Sprite, AudioClip placeholders, JsonUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	public class TextAsset
	{
		public string name;
		public string text;
		public TextAsset(string name, string text) { this.name = name; this.text = text; }
	}

	// Blank placeholders for art and sound assets.
	public class Sprite
	{
		public string name = "";
	}

	public class AudioClip
	{
		public string name = "";
	}

	public static class Resources
	{
		// Reads <base>/Resources/<name>.json, .txt or <name> as a TextAsset; null when absent.
		public static T Load<T>(string name) where T : class
		{
			string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", name);
			foreach (string path in new[] { basePath + ".json", basePath + ".txt", basePath })
			{
				if (File.Exists(path))
					return new TextAsset(Path.GetFileName(name), File.ReadAllText(path)) as T;
			}
			return null;
		}
	}

	// Serialises public and [SerializeField] fields; nested classes must be [Serializable].
	public static class JsonUtility
	{
		public static T FromJson<T>(string json)
		{
			// Takes any type, arrays and primitives included; Unity's FromJson only fills a plain
			// class or struct and throws for the rest.
			return (T)read(typeof(T), JsonNode.Parse(json));
		}

		public static string ToJson(object obj)
		{
			return obj == null ? "" : write(obj.GetType(), obj).ToJsonString(new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
		}

		static IEnumerable<FieldInfo> fields(Type type)
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
					continue;
				if (supported(f.FieldType))
					yield return f;
			}
		}

		static Type elementType(Type type)
		{
			if (type.IsArray) return type.GetElementType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return type.GetGenericArguments()[0];
			return null;
		}

		static bool supported(Type type)
		{
			Type element = elementType(type);
			if (element != null) return elementType(element) == null && supported(element);
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsGenericType && (type.IsClass || type.IsValueType));
		}

		static object read(Type type, JsonNode node)
		{
			Type element = elementType(type);
			if (element != null)
			{
				IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
				if (node is JsonArray array)
					foreach (JsonNode item in array)
						list.Add(read(element, item));
				if (!type.IsArray) return list;
				Array result = Array.CreateInstance(element, list.Count);
				list.CopyTo(result, 0);
				return result;
			}
			if (type == typeof(string)) return node == null ? "" : node is JsonValue v && v.TryGetValue(out string s) ? s : node.ToJsonString();
			if (type.IsEnum) return Enum.ToObject(type, node == null ? 0 : node.GetValue<long>());
			if (type == typeof(bool)) return node != null && node.GetValue<bool>();
			if (type.IsPrimitive) return node == null ? Activator.CreateInstance(type) : Convert.ChangeType(node.GetValue<double>(), type);
			object obj = Activator.CreateInstance(type, true);
			if (node is JsonObject jsonObject)
				foreach (FieldInfo f in fields(type))
					if (jsonObject.TryGetPropertyValue(f.Name, out JsonNode value))
						f.SetValue(obj, read(f.FieldType, value));
			return obj;
		}

		static JsonNode write(Type type, object value)
		{
			Type element = elementType(type);
			if (element != null)
			{
				JsonArray array = new JsonArray();
				if (value != null)
					foreach (object item in (IList)value)
						array.Add(write(element, item));
				return array;
			}
			if (type == typeof(string)) return JsonValue.Create((string)value ?? "");
			if (type == typeof(bool)) return JsonValue.Create((bool)value);
			if (type.IsEnum) return JsonValue.Create(Convert.ToInt64(value));
			if (type == typeof(float)) return JsonValue.Create((float)value);
			if (type == typeof(double)) return JsonValue.Create((double)value);
			if (type.IsPrimitive) return JsonValue.Create(Convert.ToInt64(value));
			if (value == null) value = Activator.CreateInstance(type, true);
			JsonObject obj = new JsonObject();
			foreach (FieldInfo f in fields(type))
				obj[f.Name] = write(f.FieldType, f.GetValue(value));
			return obj;
		}
	}
}
