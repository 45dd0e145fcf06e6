// Stand-in for the engine's coroutine scheduler and yield instructions: null, WaitForSeconds, WaitForEndOfFrame, WWW, AsyncOperation, nested routines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int waitFrame;
		internal double resumeAt;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.stack.Push(routine);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	/// <summary>A scene load in the background (LoadLevelAsync) or a finished unload.</summary>
	public class AsyncOperation
	{
		internal string level;
		internal int steps;
		internal float progressValue;
		internal bool done;

		public bool isDone { get { return this.done; } }
		/// <summary>Grows each frame; exactly 0.9 once the scene is ready and waits for allowSceneActivation; 1 when done.</summary>
		public float progress { get { return this.progressValue; } }
		public bool allowSceneActivation { get; set; } = true;
	}

	internal static class Coroutines
	{
		private static readonly List<Coroutine> running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) throw new ArgumentNullException("routine");
			if (!Object.IsAlive(owner) || !owner.go.activeInHierarchy || owner.go.IsAsset) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine);
			running.Add(co);
			Step(co);
			return co;
		}

		/// <summary>Runs the routine on to its next yield and records what it waits for.</summary>
		private static void Step(Coroutine co)
		{
			while (!co.done) {
				IEnumerator top = co.stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Debug.LogException(e);
					co.done = true;
					return;
				}
				if (!more) {
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null) {
					co.stack.Push(nested);
					continue;
				}
				co.wait = y;
				co.waitFrame = Engine.frame;
				WaitForSeconds seconds = y as WaitForSeconds;
				if (seconds != null) co.resumeAt = Engine.time + seconds.seconds;
				return;
			}
		}

		private static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || Engine.frame <= co.waitFrame) return false;
			if (w is WaitForSeconds) return Engine.time + 1e-5 >= co.resumeAt;
			// A download is waited for here, so the frame after the request sees it done.
			if (w is WWW) {
				((WWW)w).Wait();
				return true;
			}
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).done;
			return true;
		}

		/// <summary>Resumes the routines whose wait is over: the frame's pass, or the end-of-frame pass.</summary>
		internal static void Run(bool endOfFrame)
		{
			foreach (Coroutine co in running.ToArray()) {
				if (co.done) continue;
				GameObject go = co.owner.go;
				if (co.owner.destroyed || go.destroyed || !go.activeInHierarchy || go.IsAsset) {
					co.done = true;
					continue;
				}
				if (Ready(co, endOfFrame)) Step(co);
				if (co.done) ResumeWaiters(co);
			}
			running.RemoveAll(co => co.done);
		}

		/// <summary>A routine that yielded this one (yield return StartCoroutine(...)) goes on as soon as it ends.</summary>
		private static void ResumeWaiters(Coroutine finished)
		{
			foreach (Coroutine co in running.ToArray()) {
				if (co.done || !ReferenceEquals(co.wait, finished)) continue;
				Step(co);
				if (co.done) ResumeWaiters(co);
			}
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine co in running) {
				if (ReferenceEquals(co.owner, owner)) co.done = true;
			}
		}

		internal static void Clear()
		{
			foreach (Coroutine co in running) co.done = true;
			running.Clear();
		}
	}
}
