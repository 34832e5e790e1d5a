/*
 * Stand-in for Unity's UI (UnityEngine.UI) and audio mixer (UnityEngine.Audio): components that only
 * keep what the scripts set, so the start can show it.
 */
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }

    public class Button : Behaviour { public bool interactable = true; }

    public class Image : Behaviour { public Sprite sprite; }

    public class Slider : Behaviour { public float value; }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) { parameters[name] = value; return true; }

        public bool GetFloat(string name, out float value) { return parameters.TryGetValue(name, out value); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host builds the named scene once the returned operation is done.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.LoadAsync(sceneName); }
    }
}
