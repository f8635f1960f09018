// Stand-in for Unity's player loop, not Unity: it holds the scene's objects and runs frames of game
// time, sending Start and Update to active scripts and resuming their coroutines, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameLength = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> s_Routines = new List<Coroutine>();
        internal static int frame;
        internal static double time;

        // Runs frames of FrameLength seconds until the given span of game time has passed.
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameLength); n > 0; n--)
            {
                frame++;
                time += FrameLength;
                List<MonoBehaviour> scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
                foreach (MonoBehaviour script in scripts.Where(s => !s.started))
                {
                    if (script.enabled && script.gameObject.activeInHierarchy)
                    {
                        script.started = true;
                        script.Send("Start");
                    }
                }
                foreach (MonoBehaviour script in scripts)
                {
                    if (script.enabled && script.gameObject.activeInHierarchy)
                    {
                        script.Send("Update");
                    }
                }
                foreach (Coroutine routine in s_Routines.ToList())
                {
                    if (routine.ready)
                    {
                        routine.Step();
                    }
                }
                s_Routines.RemoveAll(r => r.done);
            }
        }

        // The routine runs at once up to its first yield.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner, routine);
            s_Routines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        // Stops the routines of every script that owners accepts.
        internal static void StopCoroutines(Func<MonoBehaviour, bool> owners)
        {
            foreach (Coroutine routine in s_Routines.Where(r => owners(r.owner)))
            {
                routine.done = true;
            }
        }

        // Ends every object of the current scene: they are switched off without messages and their
        // coroutines stop.
        internal static void EndScene()
        {
            foreach (GameObject o in objects)
            {
                o.activeSelf = false;
            }
            foreach (Coroutine routine in s_Routines)
            {
                routine.done = true;
            }
            objects.Clear();
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator m_Routine;
        internal bool done;
        private object m_Wait;
        private int m_WaitFrame;
        private double m_WaitUntil;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            m_Routine = routine;
        }

        // WaitForSeconds resumes once that much game time has passed, a Coroutine once it has ended,
        // and anything else, such as null or 0, on the next frame.
        internal bool ready
        {
            get
            {
                if (done)
                {
                    return false;
                }
                if (m_Wait is WaitForSeconds)
                {
                    return PlayerLoop.time >= m_WaitUntil - PlayerLoop.FrameLength / 100;
                }
                if (m_Wait is Coroutine other)
                {
                    return other.done;
                }
                return PlayerLoop.frame > m_WaitFrame;
            }
        }

        // A routine that throws is printed and ended; a routine whose object was switched off while
        // it ran stops at its yield.
        internal void Step()
        {
            try
            {
                if (!m_Routine.MoveNext())
                {
                    done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(owner.GetType().Name + " coroutine: " + e);
                done = true;
                return;
            }
            m_Wait = m_Routine.Current;
            m_WaitFrame = PlayerLoop.frame;
            if (m_Wait is WaitForSeconds wait)
            {
                m_WaitUntil = PlayerLoop.time + wait.seconds;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
