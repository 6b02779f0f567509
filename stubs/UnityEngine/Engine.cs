// Stand-in for the Unity engine's player loop (no registry serves Unity): the host (example/) registers
// a scene loader, loads a scene, runs fixed frames of 0.02 s and clicks objects. Also stands in for
// UnityEngine.SceneManagement and UnityEngine.Events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;

        /// <summary>Builds the scene of the given name from GameObjects; the host sets it.</summary>
        public static Action<string> Loader;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static int frame;
        internal static string pendingScene;
        private static List<MonoBehaviour> waking;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resumeAt;
        }

        /// <summary>Destroys every object, then builds the named scene and wakes its scripts in the order they were added.</summary>
        public static void Load(string sceneName)
        {
            // Unity also sends OnDestroy to each script of an unloaded scene; here only OnDisable
            // is sent.
            foreach (GameObject g in objects.ToList())
                g.SendToScripts("OnDisable");
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            routines.Clear();
            pendingScene = null;
            SceneManager.activeScene = sceneName;
            waking = new List<MonoBehaviour>();
            Loader(sceneName);
            List<MonoBehaviour> built = waking;
            waking = null;
            built.ForEach(Wake);
        }

        internal static void Wake(MonoBehaviour script)
        {
            if (waking != null)
                waking.Add(script);
            else if (!script.awoken && !script.destroyed && script.gameObject.activeInHierarchy)
            {
                script.awoken = true;
                script.Send("Awake");
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
                Frame();
        }

        private static void Frame()
        {
            frame++;
            SendToAll(null);
            SendToAll("FixedUpdate");
            Physics2D.Step();
            SendToAll("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (!routines.Contains(routine))
                    continue;
                if (routine.owner == null || !routine.owner.gameObject.activeInHierarchy)
                    routines.Remove(routine);
                else if (Time.fixedTime + 0.0001f >= routine.resumeAt)
                    Resume(routine);
            }
            DG.Tweening.DOTween.Step(frameTime);
            SendToAll("LateUpdate");
            Camera camera = objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            foreach (SpriteRenderer sprite in objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<SpriteRenderer>()))
            {
                bool seen = camera != null && camera.Sees(sprite.transform.position);
                if (seen != sprite.visible)
                {
                    sprite.visible = seen;
                    sprite.gameObject.SendToScripts(seen ? "OnBecameVisible" : "OnBecameInvisible");
                }
            }
            if (pendingScene != null)
                Load(pendingScene);
        }

        /// <summary>Sends the message to every live script, first running Start once on those that have not started.</summary>
        private static void SendToAll(string message)
        {
            foreach (MonoBehaviour script in objects.ToList().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(s => s.Live))
            {
                if (!script.started)
                {
                    script.started = true;
                    script.Send("Start");
                }
                if (message != null)
                    script.Send(message);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Resume(routine);
        }

        private static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext())
                routines.Remove(routine);
            else if (routines.Contains(routine))
                routine.resumeAt = Time.fixedTime + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : frameTime / 2);
        }

        /// <summary>The first object of that name, or only among active ones.</summary>
        public static GameObject Find(string name, bool activeOnly) => objects.FirstOrDefault(g => g.name == name && (!activeOnly || g.activeInHierarchy));

        /// <summary>A tap on the object, within a frame: it takes it only through an enabled collider.</summary>
        public static bool Click(GameObject target)
        {
            if (!target.GetComponents<Collider2D>().Any(c => c.enabled))
                return false;
            SendToAll(null);
            // Unity raises these as the pointer goes down and later up; here all three arrive
            // within one call.
            target.SendToScripts("OnMouseDown");
            target.SendToScripts("OnMouseUp");
            target.SendToScripts("OnMouseUpAsButton");
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string activeScene;

        public static Scene GetActiveScene() => new Scene { name = activeScene };

        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        /// <summary>
        /// Unity's LoadSceneAsync returns an AsyncOperation; here it returns nothing and the scene
        /// loads at the end of the current frame, as with LoadScene.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => Engine.pendingScene = sceneName;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke() => calls.ForEach(call => call());
    }
}

namespace UnityEngine.EventSystems
{
}
