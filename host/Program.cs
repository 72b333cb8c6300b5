// Start program: plays the Unity engine's part for the scripts in src/. It builds each scene's
// objects as the scene file would, sets their Inspector fields, turns typed words into the
// Manager's button presses, steps FixedUpdate and prints the scene's texts.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Host
{
    /// <summary>
    /// Instance members, public and private, so reflection reaches Unity messages and Text fields
    /// that scripts declare private; static members are left out.
    /// </summary>
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private List<MonoBehaviour> scene = new List<MonoBehaviour>();
    public Manager manager;
    /// <summary>
    /// Scene index asked for through LoadScene, or -1 when no change is pending; Press reads it and
    /// clears it.
    /// </summary>
    private int nextScene = -1;

    public Host()
    {
        // sceneLoading is static, so the newest Host takes every load; the handler only records
        // the index, so the scene is rebuilt after the calling Manager method returns.
        SceneManager.sceneLoading = index => nextScene = index;
        Open(0);
    }

    public static void Main()
    {
        Host host = new Host();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            foreach (string text in host.Press(line))
            {
                Console.WriteLine(text);
            }
        }
        // At end of input the scene gets OnDisable, as on quitting; the tests rely on this to
        // write the saved totals.
        host.Send("OnDisable");
    }

    // Every scene index but 3 is the room; 3 is the death screen.
    private void Open(int index)
    {
        scene.Clear();
        manager = new Manager();
        manager.MainAudio = new AudioSource();
        // GetFields() with no flags gives public fields only; each AudioClip field gets a clip
        // named after it, so a "Sound:" line names the field that played.
        foreach (FieldInfo field in typeof(Manager).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(manager, new AudioClip { name = field.Name });
            }
        }
        // The Manager goes first, so every message reaches it before the other scripts.
        scene.Add(manager);
        if (index == 3)
        {
            Add(new deathManager());
        }
        else
        {
            Add(new scoreManager());
            Add(new statusManager());
            Add(new wallManager());
        }
        // Every script gets OnEnable before any script gets Start.
        Send("OnEnable");
        Send("Start");
    }

    private void Add(MonoBehaviour script)
    {
        // Every Text field, public or private, gets its own new Text in place of an Inspector
        // reference; other fields keep their defaults.
        foreach (FieldInfo field in script.GetType().GetFields(Members))
        {
            if (field.FieldType == typeof(Text))
            {
                field.SetValue(script, new Text());
            }
        }
        scene.Add(script);
    }

    public void Send(string message)
    {
        foreach (MonoBehaviour script in scene)
        {
            script.GetType().GetMethod(message, Members)?.Invoke(script, null);
        }
    }

    public List<string> Press(string line)
    {
        // An unknown word presses nothing but still takes a turn; "scene" needs a number as its
        // second word.
        string[] words = line.Trim().Split(' ');
        switch (words[0])
        {
            case "up": manager.moveUp(); break;
            case "down": manager.moveDown(); break;
            case "left": manager.moveLeft(); break;
            case "right": manager.moveRight(); break;
            case "reset": manager.resetDeaths(); break;
            case "scene": manager.sceneChange(int.Parse(words[1])); break;
        }
        // A load asked for during the press closes the old scene and builds the new one before
        // this turn's FixedUpdate.
        if (nextScene >= 0)
        {
            Send("OnDisable");
            Open(nextScene);
            nextScene = -1;
        }
        Send("FixedUpdate");
        List<string> texts = new List<string>();
        // Each Text field becomes one line of field name and text, e.g. "wallText: There is a wall
        // here."
        foreach (MonoBehaviour script in scene)
        {
            foreach (FieldInfo field in script.GetType().GetFields(Members))
            {
                if (field.GetValue(script) is Text text)
                {
                    texts.Add(field.Name + ": " + text.text);
                }
            }
        }
        return texts;
    }
}
