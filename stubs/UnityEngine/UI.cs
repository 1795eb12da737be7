// Stand-in for Unity's UI, audio mixer, scene manager and pointer events. A click is the host's
// (Engine.Click); the scene wires each Button and Toggle to its handler.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : Behaviour {
        public float value;
    }

    /// <summary>A click runs onClick, unless the button is not interactable.</summary>
    public class Button : Behaviour {
        public bool interactable = true;
        public Action onClick;
    }

    /// <summary>A click flips isOn, then runs onValueChanged.</summary>
    public class Toggle : Behaviour {
        public bool isOn = true;
        public Action onValueChanged;
    }
}

namespace UnityEngine.Audio {
    public class AudioMixer : Object {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) {
            return values.TryGetValue(name, out value);
        }
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
    }

    public static class SceneManager {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string name) {
            Engine.pendingScene = name;
        }

        public static Scene GetActiveScene() {
            return new Scene { name = Engine.activeScene };
        }
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData {
    }

    public interface IPointerDownHandler {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler {
        void OnPointerUp(PointerEventData eventData);
    }
}
