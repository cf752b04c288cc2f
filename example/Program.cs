// The host: does Unity's part for the maze's scripts. It builds the scene, then runs frames from typed
// input, a line at a time, and prints what the stand-ins wrote and one status line after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scene scene = Scene.Build();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	int frames = 1;
	bool counted = words.Length > 0 && int.TryParse(words[0], out frames);
	if (!counted)
		frames = 1;
	Input.keys.Clear();
	Input.mouseX = 0;
	OVRGamepadController.axes.Clear();
	OVRGamepadController.buttons.Clear();
	string unknown = words.Skip(counted ? 1 : 0).FirstOrDefault(w => !Hold(w));
	if (unknown != null)
	{
		Console.WriteLine("unknown: " + unknown + " (line skipped)");
		continue;
	}
	for (int i = 0; i < frames && !Engine.quit; i++)
	{
		Engine.Frame();
		// A level load destroys the player; Unity would then load the level's scene, and this is the one scene there is.
		if (!scene.player)
			scene = Scene.Build();
	}
	Engine.log.ForEach(Console.WriteLine);
	Engine.log.Clear();
	Status(scene);
}

// A word holds a key (a KeyCode name), moves the mouse (mouse=5), sets a pad axis (axis1=0.5) or holds a pad button (button0).
static bool Hold(string _word)
{
	string[] kv = _word.Split('=');
	float value = 0;
	int number;
	if (kv.Length > 2 || (kv.Length == 2 && !float.TryParse(kv[1], out value)))
		return false;
	if (kv.Length == 2 && kv[0] == "mouse")
		Input.mouseX = value;
	else if (kv.Length == 2 && kv[0].StartsWith("axis") && int.TryParse(kv[0].Substring(4), out number))
		OVRGamepadController.axes[number] = value;
	else if (kv.Length == 1 && _word.StartsWith("button") && int.TryParse(_word.Substring(6), out number))
		OVRGamepadController.buttons.Add(number);
	else if (kv.Length == 1 && Enum.IsDefined(typeof(KeyCode), _word))
		Input.keys.Add(Enum.Parse<KeyCode>(_word));
	else
		return false;
	return true;
}

static void Status(Scene _s)
{
	GameManager gm = GameManager.Instance;
	float head = 0;
	_s.rig.GetYRotation(ref head);
	Transform[] items = _s.menu.transform.Cast<Transform>().ToArray();
	string menu = string.Join(", ", items.Where(t => t.gameObject.activeInHierarchy)
		.Select(t => t.GetComponent<TextMesh>() == null ? t.gameObject.name : t.gameObject.name + " \"" + t.GetComponent<TextMesh>().text + "\""));
	string hover = string.Join(", ", items.Where(t => t.FindChild("HoverThing").gameObject.activeInHierarchy).Select(t => t.gameObject.name));
	Console.WriteLine(
		$"t={Time.time:F2} world={gm.currentWorld} pos={_s.player.transform.position} grounded={_s.body.isGrounded} body={Yaw(_s.player.transform):F0} head={head:F0} " +
		$"paused={gm.gamePaused} menu=[{menu}] hover=[{hover}] grabbed={(_s.relic.transform.parent == _s.player.transform ? _s.relic.name : "-")} fog={RenderSettings.fog} " +
		$"ambient={gm.ambientVolume} music={gm.musicVolume} level={Application.loadedLevelName ?? "-"} objects={Engine.objects.Count} " +
		$"mirror={_s.mirror.position} {Yaw(_s.mirror):F0}");
}

static double Yaw(Transform _t)
{
	return Math.Atan2(_t.forward.x, _t.forward.z) * 180 / Math.PI;
}
