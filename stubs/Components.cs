// Stand-in for the Unity engine, so the scripts run without it: the components the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// A camera; nothing is rendered. main is the first active one of the scene.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => SceneManager.roots.SelectMany(r => r.GetComponentsInChildren<Camera>(false)).FirstOrDefault();
    }

    /// <summary>
    /// Text shown in 3D.
    /// </summary>
    public class TextMesh : Component
    {
        public string text;
    }

    /// <summary>
    /// A line through points, which can be read.
    /// </summary>
    public class LineRenderer : Component
    {
        public Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        public void SetPositions(Vector3[] points) => Array.Copy(points, positions, Math.Min(points.Length, positions.Length));
    }

    /// <summary>
    /// A sound source; nothing is played.
    /// </summary>
    public class AudioSource : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// A button: the host's click invokes onClick.
    /// </summary>
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>
    /// A check box: setting a new value calls onValueChanged.
    /// </summary>
    public class Toggle : Behaviour
    {
        bool on;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    /// <summary>
    /// An image; nothing is drawn.
    /// </summary>
    public class Image : Behaviour
    {
    }

    /// <summary>
    /// A UI text.
    /// </summary>
    public class Text : Behaviour
    {
        public string text;
    }

    /// <summary>
    /// A layout of children in a column.
    /// </summary>
    public class VerticalLayoutGroup : Behaviour
    {
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// A walking agent that stays where it is: its path is the straight line to the destination, at once.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;

        public NavMeshPath path { get; } = new NavMeshPath();

        public bool pathPending => false;

        public Vector3 destination
        {
            get => target;
            set => path.points = new[] { transform.position, target = value };
        }
    }

    /// <summary>
    /// The corners of an agent's path.
    /// </summary>
    public class NavMeshPath
    {
        internal Vector3[] points = new Vector3[0];

        public Vector3[] corners => (Vector3[])points.Clone();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>
    /// Listeners called together.
    /// </summary>
    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }

    /// <summary>
    /// Listeners called together with a value.
    /// </summary>
    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call) => calls += call;

        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// A loaded scene.
    /// </summary>
    public struct Scene
    {
        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects() => SceneManager.roots.ToArray();
    }

    public enum LoadSceneMode
    {
        Single
    }

    /// <summary>
    /// Loads scenes: destroys the scene's objects, then raises sceneLoaded, where the host builds the
    /// new ones; they awake after it.
    /// </summary>
    public static class SceneManager
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            roots.ToList().ForEach(Object.Destroy);
            active = new Scene { name = sceneName };
            Engine.loading = true;
            try
            {
                sceneLoaded?.Invoke(active, LoadSceneMode.Single);
            }
            finally
            {
                Engine.loading = false;
            }
            roots.ToList().ForEach(Engine.Wake);
        }
    }
}
