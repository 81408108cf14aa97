// Stand-in for Unity's player loop: one Frame call runs one frame of the scene, with Start, Update,
// FixedUpdate, coroutines, a plain physics step and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameRunner
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        internal static int pendingLevel = -1;
        internal static AsyncOperation loading;

        public static void Register(int level, Action build) => levels[level] = build;

        // A prefab is kept out of the scene until Instantiate copies it in.
        public static GameObject Prefab(GameObject go)
        {
            scene.Remove(go);
            return go;
        }

        public static void Frame(float seconds)
        {
            if (loading != null && loading.progress >= 0.9f)
            {
                pendingLevel = loading.level;
                loading.isDone = true;
                loading = null;
            }
            else if (loading != null) loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
            if (pendingLevel >= 0) Load();

            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Scripts().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour b in Scripts()) Send(b, "FixedUpdate");
                // Unity runs FixedUpdate on its own fixed step and applies gravity; here
                // FixedUpdate runs once per frame, and non-kinematic bodies move only by their
                // velocity, with no gravity.
                foreach (Rigidbody body in Live<Rigidbody>().Where(r => !r.isKinematic)) Move(body);
            }
            foreach (MonoBehaviour b in Scripts()) Send(b, "Update");
            foreach (var c in coroutines.ToArray())
            {
                if (c.resumeAt > Time.time || c.routine.Current is AsyncOperation op && !op.isDone) continue;
                coroutines.Remove(c);
                if (c.owner.gameObject.activeInHierarchy) Resume(c.owner, c.routine);
            }
            Input.keysDown.Clear();
            Input.mouseButtonUp = false;
        }

        public static void Run(float seconds, float frame = 1 / 30f)
        {
            for (float t = 0; t < seconds; t += frame) Frame(frame);
        }

        static void Load()
        {
            foreach (GameObject go in scene.ToArray()) go.Remove();
            coroutines.Clear();
            Application.loadedLevel = pendingLevel;
            pendingLevel = -1;
            levels[Application.loadedLevel]();
        }

        static void Move(Rigidbody body)
        {
            Vector3 step = body.velocity * Time.deltaTime;
            RaycastHit hit;
            if (Physics.Raycast(body.transform.position, step, out hit, step.magnitude))
            {
                body.transform.position = hit.point;
                body.velocity = Vector3.zero;
                // Unity sends OnCollisionEnter to both objects; here only the moving body's
                // scripts get it, and the body stops dead at the hit point.
                foreach (MonoBehaviour b in body.gameObject.components.OfType<MonoBehaviour>().ToArray())
                    Send(b, "OnCollisionEnter", new Collision { gameObject = hit.collider.gameObject });
            }
            else body.transform.position += step;
        }

        internal static List<T> Live<T>() where T : Component =>
            scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        static IEnumerable<MonoBehaviour> Scripts() => Live<MonoBehaviour>().Where(b => b.enabled && b);

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Resume(owner, routine);

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            float resumeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            coroutines.Add((owner, routine, resumeAt));
        }

        internal static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && c) m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
        }
    }
}
