// A plain stand-in of the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.EventSystems): saved preferences, canvases, UI texts and images, animators, audio and
// scene loading, with only the members that the scripts and the example call. Nothing is drawn or
// heard: each keeps the state that the screen or the speakers would show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static void SetInt(string key, int value) => Prefs[key] = value.ToString();
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static void Save() => File.WriteAllLines(path, Prefs.Select(p => p.Key + "\t" + p.Value));
        public static void DeleteAll() => prefs = new Dictionary<string, string>();
    }

    public class Canvas : Behaviour { }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        // Nothing is drawn here, so there is nothing to fade.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
        public GameObject[] GetRootGameObjects() => Host.objects.ToArray();
    }

    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static int active;

        public static Scene GetActiveScene() => new Scene { name = scenes[active].name, buildIndex = active };
        // One scene is loaded at a time here, so the first loaded is the active one.
        public static Scene GetSceneAt(int index) => GetActiveScene();
        public static void LoadScene(string sceneName) => LoadScene(scenes.FindIndex(s => s.name == sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count)
            {
                Debug.Log("Scene " + sceneBuildIndex + " couldn't be loaded: it is not in the build");
                return;
            }
            active = sceneBuildIndex;
            Host.Load(scenes[active].build);
        }
    }
}
