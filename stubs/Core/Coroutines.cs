// Stand-in for UnityEngine's coroutine types (Unity can't run here): YieldInstruction, Coroutine,
// WaitForSeconds (scaled time), WaitForEndOfFrame, CustomYieldInstruction and the scheduler that
// resumes them each frame (nested IEnumerators run inside their parent).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // Runs as a nested routine: waits while keepWaiting is true.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        double wakeAt;
        bool endOfFrame;
        Coroutine waitFor;
        int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        // Runs until the next yield that waits (or the end).
        internal void Advance()
        {
            frame = Time.frameCount;
            wakeAt = 0;
            endOfFrame = false;
            waitFor = null;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, owner);
                    done = true;
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    done = stack.Count == 0;
                    if (done)
                    {
                        // A routine waiting on this one goes on at once.
                        running.Find(co => co.waitFor == this && !co.done)?.Advance();
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                if (y is WaitForSeconds w)
                {
                    wakeAt = Time.timeD + w.seconds;
                }
                endOfFrame = y is WaitForEndOfFrame;
                waitFor = y as Coroutine;
                return;
            }
        }

        // Run by Host.Step after Update (endOfFramePass false) and at the end of the frame (true).
        internal static void ResumeAll(bool endOfFramePass)
        {
            StopDead();
            foreach (Coroutine co in running.ToArray())
            {
                if (!co.done && co.endOfFrame == endOfFramePass && (endOfFramePass || co.frame != Time.frameCount)
                    && (co.waitFor == null || co.waitFor.done) && Time.timeD >= co.wakeAt - 1e-5)
                {
                    co.Advance();
                }
            }
            running.RemoveAll(co => co.done);
        }

        // Coroutines stop when their object is deactivated or destroyed.
        internal static void StopDead()
        {
            foreach (Coroutine co in running)
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                }
            }
        }
    }
}
