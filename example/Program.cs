// The example: does Unity's part and no more. It loads the game scene, runs frames, and turns typed
// lines into button clicks and animation events, hits and mouse clicks, printing after each line
// what changed on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static Dictionary<object, string> loaded;

    public static void Main()
    {
        // The snapshot is taken after Build but before the loader wakes the objects, so changes
        // made by Awake and OnEnable show up as changes.
        Host.AddScene(GameScene.Name, () => { GameScene.Build(); loaded = Screen(); });
        SceneManager.LoadScene(GameScene.Name);
        // The first pass runs with an empty line, so the load just above is reported before any
        // input is read; the loop ends when ReadLine gives null at the end of input.
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            var before = Screen();
            try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) { Console.WriteLine("? " + line + ": " + (e.InnerException ?? e).Message); }
            if (loaded != null)
            {
                Console.WriteLine("scene " + SceneManager.GetActiveScene().name + " loaded");
                // The time-scale line is then compared with its value from before the typed line,
                // not from the moment of loading.
                loaded["time"] = before["time"];
                // One frame after a load lets the new scene's scripts run Start before the changes
                // are printed.
                Host.Frame();
            }
            // After a load the comparison starts from the fresh scene, so the old scene's objects
            // are not listed as removed.
            Print(loaded ?? before);
            loaded = null;
        }
    }

    static void Run(string[] words)
    {
        if (words.Length == 0) return;
        if (words[0] == "frames")
            for (int i = int.Parse(words[1]); i > 0; i--) Host.Frame();
        else if (words[0] == "hit")
            GameScene.Hit(words[1]);
        else if (words[0] == "mouse")
        {
            // The click lasts exactly one frame, because Frame clears it at its end.
            Host.Click(float.Parse(words[1]), float.Parse(words[2]));
            Host.Frame();
            Console.WriteLine("Target at " + GameScene.Find("Target").transform.position);
        }
        else
        {
            // Any other line reads as object, method, optional argument; GetMethod finds public
            // methods only, and the first script on a matching object that has one is used.
            var (script, method) = GameScene.Named(words[0])
                .SelectMany(o => o.GetComponents<MonoBehaviour>())
                .Select(c => (c, c.GetType().GetMethod(words[1])))
                .FirstOrDefault(p => p.Item2 != null);
            if (method == null) throw new ArgumentException("no " + words[0] + " with " + words.ElementAtOrDefault(1));
            // Every parameter gets the same third word: a method with two int parameters called
            // with "5" receives 5 twice.
            method.Invoke(script, method.GetParameters().Select(p => Argument(p.ParameterType, words.ElementAtOrDefault(2))).ToArray());
        }
    }

    static object Argument(Type type, string word)
    {
        // A missing or non-numeric word makes Parse throw, and the catch in Main reports it.
        if (type == typeof(int)) return int.Parse(word);
        if (type == typeof(string)) return word;
        if (type == typeof(Transform)) return GameScene.Find(word).transform;
        // Any other type gets a fresh default instance, for example an empty PointerEventData for
        // OnPointerClick.
        return Activator.CreateInstance(type);
    }

    // What the screen and the speakers show: objects and where they are, canvases, images, texts,
    // animators, cameras, music.
    static Dictionary<object, string> Screen()
    {
        // The keys are the objects themselves, so the same object, transform or component is
        // matched across snapshots; "time" is the only string key.
        var shown = new Dictionary<object, string> { ["time"] = "time scale " + Time.timeScale };
        foreach (var go in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            shown[go] = go.name + (go.activeSelf ? " shown" : " hidden");
            shown[go.transform] = go.name + " at " + go.transform.position;
            foreach (var c in go.GetComponents<Behaviour>())
            {
                string on = c.enabled ? " on" : " off";
                if (c is Text text) shown[c] = go.name + ": \"" + text.text + "\"" + (c.enabled ? "" : " (hidden)");
                else if (c is Canvas || c is Image) shown[c] = go.name + " " + c.GetType().Name.ToLower() + on;
                else if (c is Animator animator) shown[c] = go.name + " animator" + on + (animator.state == null ? "" : ", playing " + animator.state);
                else if (c is Camera camera) shown[c] = go.name + " field of view " + camera.fieldOfView.ToString("0.0");
                else if (c is AudioSource audio) shown[c] = go.name + " music " + audio.clip?.name + (audio.isPlaying ? " playing" : " paused");
            }
        }
        return shown;
    }

    static void Print(Dictionary<object, string> before)
    {
        var now = Screen();
        foreach (var (key, text) in now)
            if (before.TryGetValue(key, out var old) && old != text) Console.WriteLine(text);
        Print("spawned", now.Keys.Except(before.Keys));
        Print("removed", before.Keys.Except(now.Keys));
    }

    static void Print(string what, IEnumerable<object> objects)
    {
        // Objects with the same name are grouped, so three particle clones print as
        // "coinParticle(Clone) x3".
        var names = objects.OfType<GameObject>().GroupBy(o => o.name).Select(g => g.Key + (g.Count() > 1 ? " x" + g.Count() : ""));
        if (names.Any()) Console.WriteLine(what + ": " + string.Join(", ", names));
    }
}
