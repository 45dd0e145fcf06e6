// The host's part: registers the scenes, starts the time-server stand-in on loopback, loads Menu and
// runs the typed commands of the README, one a line, until quit or the end of input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Soomla.Store;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Console.Write(Run(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("bad command: " + line + " (" + (e.InnerException ?? e).Message + ")");
			}
		}
		TimeApi.TimeServer.Stop();
	}

	/// <summary>What the engine and a device do before the first frame.</summary>
	public static void Start()
	{
		Engine.MapHost("www.timeapi.org", "127.0.0.1:" + TimeApi.TimeServer.Start());
		Scenes.Register();
		Engine.Load("Menu");
	}

	/// <summary>Runs one command and returns what it prints.</summary>
	public static string Run(string line)
	{
		string[] a = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		if (a.Length == 0)
		{
			return string.Empty;
		}
		switch (a[0])
		{
			case "frames":
				Frames(int.Parse(a[1]));
				break;
			case "wait":
				Frames((int)Math.Ceiling(Number(a[1]) * 30));
				break;
			case "tap":
				tk2dUIItem item = Item(a[1]);
				if (item == null)
				{
					return "no button " + a[1] + "\n";
				}
				if (!Live(item))
				{
					return a[1] + " is not live\n";
				}
				item.Click();
				Engine.Frame();
				break;
			case "drag":
				tk2dUIItem dragged = Item(a[1]);
				if (dragged == null)
				{
					return "no button " + a[1] + "\n";
				}
				Vector2 from = new Vector2(Screen.width / 2f, Screen.height / 2f);
				Vector2 by = new Vector2(Number(a[2]), Number(a[3]));
				dragged.Press(from);
				for (int i = 1; i <= 5; i++)
				{
					Engine.Frame();
					dragged.Move(from + by * (i / 5f));
				}
				Engine.Frame();
				dragged.Release();
				Engine.Frame();
				break;
			case "touch":
				Engine.Touch(Number(a[1]), Number(a[2]), a.Length > 3 ? int.Parse(a[3]) : 0);
				break;
			case "release":
				Engine.Release();
				break;
			case "key":
				Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true));
				Engine.Frame();
				break;
			case "collide":
			case "trigger":
			case "part":
				GameObject first = Touched(a[1]), second = Touched(a[2]);
				if (first == null || second == null)
				{
					return "no object " + (first == null ? a[1] : a[2]) + "\n";
				}
				if (a[0] == "collide") Engine.Collide(first, second, a.Length > 4 ? new Vector2(Number(a[3]), Number(a[4])) : Vector2.zero);
				else if (a[0] == "trigger") Engine.Trigger(first, second);
				else Engine.Separate(first, second);
				break;
			case "move":
				GameObject moved = GameObject.Find(a[1]);
				if (moved == null)
				{
					return "no object " + a[1] + "\n";
				}
				moved.transform.position = new Vector3(Number(a[2]), Number(a[3]), moved.transform.position.z);
				break;
			case "friends":
				Soomla.Profile.SoomlaProfile.QueueInvitedFriends(a.Skip(1).ToArray());
				break;
			case "load":
				Engine.Load(a[1]);
				break;
			case "set":
			case "get":
			case "call":
				GameObject inspected = GameObject.Find(a[1]);
				if (inspected == null)
				{
					return "no object " + a[1] + "\n";
				}
				return Inspect(inspected, a[0], a[2], a.Skip(3).ToArray());
			case "show":
				return Show();
			case "quit":
				Application.Quit();
				break;
			default:
				return "unknown command: " + a[0] + "\n";
		}
		return string.Empty;
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.Quit; i++)
		{
			Engine.Frame();
		}
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The editor's inspector: sets or reads a public field or property, or calls a public method,
	/// of the first component of go that has it, the game's scripts before the engine's components.
	/// </summary>
	static string Inspect(GameObject go, string verb, string member, string[] values)
	{
		Component[] components = go.GetComponents<Component>().OrderBy(c => c.GetType().Assembly == typeof(Component).Assembly).ToArray();
		foreach (Component c in components)
		{
			Type type = c.GetType();
			if (verb == "call")
			{
				MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == values.Length);
				if (method == null || Guarded(c))
				{
					continue;
				}
				object result = method.Invoke(method.IsStatic ? null : c, method.GetParameters().Select((p, i) => Value(p.ParameterType, values[i])).ToArray());
				return method.ReturnType == typeof(void) ? string.Empty : Text(result) + "\n";
			}
			FieldInfo field = type.GetField(member);
			PropertyInfo property = field == null ? type.GetProperty(member) : null;
			if (field == null && property == null)
			{
				continue;
			}
			if (verb == "get")
			{
				return member + " = " + Text(field != null ? field.GetValue(c) : property.GetValue(c)) + "\n";
			}
			object value = Value(field != null ? field.FieldType : property.PropertyType, values[0]);
			if (field != null) field.SetValue(c, value);
			else property.SetValue(c, value);
			return string.Empty;
		}
		// As a button set to send a message, which reaches the scripts' private methods too.
		if (verb == "call" && values.Length == 0 && !components.Any(Guarded))
		{
			go.SendMessage(member);
			return string.Empty;
		}
		return go.name + " has no " + member + "\n";
	}

	/// <summary>The store's balances and the characters are had only through the game's own paths, so call leaves these alone.</summary>
	static bool Guarded(Component c)
	{
		return c is SoomlaHelper || c is CharacterStockController;
	}

	/// <summary>A typed value from text: an object's name for a GameObject or component, else the text converted.</summary>
	static object Value(Type type, string text)
	{
		if (type == typeof(GameObject))
		{
			return GameObject.Find(text);
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			return GameObject.Find(text).GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
		}
		return type.IsEnum ? Enum.Parse(type, text, true) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static string Text(object value)
	{
		return value is IEnumerable && !(value is string) ? string.Join(", ", ((IEnumerable)value).Cast<object>()) : Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	/// <summary>The first active object so called that has a collider, else the first so called.</summary>
	static GameObject Touched(string name)
	{
		return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponent<Collider2D>() != null) ?? GameObject.Find(name);
	}

	static tk2dUIItem Item(string name)
	{
		GameObject go = GameObject.Find(name);
		return go == null ? null : go.GetComponent<tk2dUIItem>();
	}

	static bool Live(tk2dUIItem item)
	{
		Collider collider = item.GetComponent<Collider>();
		return collider == null || collider.enabled;
	}

	static string Show()
	{
		StringBuilder text = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (GameObject go in Engine.Objects.Where(o => o.transform.parent == null && o.activeSelf))
		{
			Tree(text, go.transform, 1);
		}
		foreach (tk2dUIItem item in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<tk2dUIItem>()).Where(i => i != null))
		{
			text.Append("button " + item.name + (Live(item) ? string.Empty : " (not live)") + "\n");
		}
		foreach (tk2dTextMesh mesh in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<tk2dTextMesh>()).Where(t => t != null))
		{
			text.Append("text " + mesh.name + ": " + mesh.text + "\n");
		}
		foreach (string box in Engine.Gui)
		{
			text.Append("gui " + box + "\n");
		}
		int coins = SoomlaStore.Initialized ? StoreInventory.GetItemBalance("shell_currency") : 0;
		text.Append("coins " + coins + ", points " + (int)PlayerController.Points + "\n");
		return text.ToString();
	}

	/// <summary>Prints the active hierarchy; a run of same-named siblings is one line with its count.</summary>
	static void Tree(StringBuilder text, Transform t, int depth, int count = 1)
	{
		text.Append(new string(' ', depth * 2) + t.name + (count > 1 ? " x" + count : string.Empty) + "\n");
		Transform[] children = Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).ToArray();
		for (int i = 0; i < children.Length; i += count)
		{
			count = children.Skip(i).TakeWhile(c => c.name == children[i].name).Count();
			Tree(text, children[i], depth + 1, count);
		}
	}
}
