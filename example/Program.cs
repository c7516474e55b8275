// The host's part, which Unity's player does: builds the levels, runs frames at 60 a second and
// feeds the scripts input read from the console, one command a line.
using System;
using System.Globalization;
using UnityEngine;

const float frame = 1f / 60f;
const string usage = "commands: click X Y | type TEXT | move X Y | enter NAME | wait SECONDS";
// Makes float parsing and the printed positions use a dot as the decimal separator whatever the
// machine's locale.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
Levels.Register();
Application.LoadLevel("Menu");
// The first frame builds the Menu at its end; the second runs its scripts' Awake, Start, Update
// and OnGUI before the scene is printed.
Host.Frame(frame);
Host.Frame(frame);
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    // Splits off only the command, so "type" keeps spaces in its text; for "click 900 800" words
    // is ["click", "900 800"] and numbers is ["900", "800"].
    string[] words = line.Trim().Split(' ', 2);
    string[] numbers = words.Length > 1 ? words[1].Split(' ') : new string[0];
    GameObject found = words.Length > 1 ? Host.objects.Find(o => o.name == words[1]) : null;
    Collider2D collider = found == null ? null : found.GetComponent<Collider2D>();
    GameObject player = Host.objects.Find(o => o.tag == "Player");
    float x = 0f, y = 0f;
    bool numeric = numbers.Length > 0 && float.TryParse(numbers[0], out x) && (numbers.Length == 1 || float.TryParse(numbers[1], out y));
    if (words[0] == "click" && numbers.Length == 2 && numeric)
    {
        Host.click = new Vector3(x, y, 0f);
    }
    else if (words[0] == "type" && words.Length > 1)
    {
        Input.inputString = words[1].Replace("\\b", "\b").Replace("\\n", "\n");
    }
    else if (words[0] == "move" && numbers.Length == 2 && numeric && player != null)
    {
        player.transform.position = new Vector3(x, y, 0f);
    }
    else if (words[0] == "enter" && collider != null)
    {
        Host.objects.Find(o => o.GetComponent<DestroyerScript>() != null).SendMessage("OnTriggerEnter2D", collider);
    }
    else if (words[0] == "wait" && numbers.Length == 1 && numeric)
    {
        // For "wait 2" this runs 119 frames, and with the two below, 121 frames pass in all, about
        // two seconds.
        for (int i = 1; i < x * 60f; i++) Host.Frame(frame);
    }
    else
    {
        Console.WriteLine(usage);
        // An unknown or malformed command runs no frame and prints no scene.
        continue;
    }
    // Two frames, so a level loaded in the first is built at its end and started in the second
    // before printing.
    Host.Frame(frame);
    Host.Frame(frame);
    Print();
}

static void Print()
{
    Console.WriteLine(Application.loadedLevelName + "  lives " + PlatformCharacterController.lives
        + "  highScore " + PlatformCharacterController.highScore);
    foreach (GameObject o in Host.objects)
    {
        Vector3 at = o.transform.position;
        string shown = o.renderer == null ? "" : o.renderer.enabled ? "  shown" : "  hidden";
        GUIText guiText = o.GetComponent<GUIText>();
        string text = guiText == null ? "" : "  \"" + guiText.text + "\"";
        Console.WriteLine("  " + o.name + "  (" + at.x + ", " + at.y + ")  " + o.transform.eulerAngles.z + "°" + shown + text);
    }
}
