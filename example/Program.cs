using System;
using System.IO;
using UnityEngine;

// The start: dotnet run --project example [prefs-file] < commands
string prefs = args.Length > 0 ? args[0] : ExampleHost.DefaultPrefs;
Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(prefs)));
ExampleHost.Boot(prefs);
EngineHost.Run(1f);

string line;
while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
{
	string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	string rest = line.Trim().Substring(words[0].Length).Trim();
	switch (words[0])
	{
		case "quit": return;
		case "scene": Application.LoadLevel(rest); EngineHost.Frame(); break;
		case "click":
			// click OBJECT METHOD [INT]: the object's name may hold spaces ("UI Root").
			int n = words.Length;
			int? arg = null;
			if (int.TryParse(words[n - 1], out int value) && n > 3) { arg = value; n--; }
			string obj = string.Join(" ", words, 1, n - 2);
			if (ExampleHost.Click(obj, words[n - 1], arg)) EngineHost.Frame();
			break;
		case "slide":
			// slide OBJECT VALUE: a drag of the NGUI slider on the active object OBJECT to VALUE (0...1).
			GameObject slid = GameObject.Find(string.Join(" ", words, 1, words.Length - 2));
			if (slid == null || slid.GetComponent<UISlider>() == null) { Console.WriteLine("no active slider " + rest); break; }
			slid.GetComponent<UISlider>().value = Mathf.Clamp01(float.Parse(words[words.Length - 1]));
			EngineHost.Frame();
			break;
		case "tap": EngineHost.Tap(float.Parse(words[1]), float.Parse(words[2])); EngineHost.Frame(); break;
		case "key":
			// key KEYCODE [FRAMES]: held during the next frame, or that many frames.
			EngineHost.Hold(Enum.Parse<KeyCode>(words[1]), words.Length > 2 ? int.Parse(words[2]) : 1);
			break;
		case "aim": EngineHost.Axes(float.Parse(words[1]), float.Parse(words[2])); EngineHost.Frame(); break;
		case "wait": EngineHost.Run(float.Parse(words[1])); break;
		case "show": foreach (string s in ExampleHost.Screen()) Console.WriteLine(s); break;
		case "prefs": foreach (string s in ExampleHost.Prefs()) Console.WriteLine(s); break;
		default: Console.WriteLine("unknown command: " + words[0]); break;
	}
}
