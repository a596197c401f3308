// Stand-in for the Unity engine (UnityEngine): its frame loop, which Unity's own API has no name
// for. FrameLoop.Run runs frames; FrameLoop.Reset empties the scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class FrameLoop {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resume;
		}

		static List<Routine> routines = new List<Routine>();
		internal static List<Object> doomed = new List<Object>();
		static int frame;

		/// <summary>
		/// Each frame moves Time.time on by Time.deltaTime, gives every enabled script that has not
		/// started its Start, then every started one its Update, then goes on with the coroutines
		/// whose wait has passed; what was destroyed goes at the end of the frame. What a caller does
		/// between frames, such as a collision message, happens in the next frame before its Update.
		/// </summary>
		public static void Run(int frames) {
			for (int f = 0; f < frames; f++) {
				frame++;
				Time.time = frame * Time.deltaTime;
				List<MonoBehaviour> scripts = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
				foreach (MonoBehaviour script in scripts.Where(s => s.enabled && !s.started)) {
					script.started = true;
					Send(script, "Start", null);
				}
				foreach (MonoBehaviour script in scripts.Where(s => s.enabled && s.started && !s.destroyed && !s.gameObject.destroyed)) {
					Send(script, "Update", null);
				}
				foreach (Routine routine in routines.ToList().Where(r => r.resume <= Time.time + 0.0001f)) {
					Step(routine);
				}
				Clear();
			}
		}

		public static void Reset() {
			GameObject.scene.Clear();
			routines.Clear();
			doomed.Clear();
			frame = 0;
			Time.time = 0f;
			PlayerPrefs.Reload();
		}

		static void Clear() {
			foreach (Object obj in doomed.ToList()) { obj.Remove(); }
			doomed.Clear();
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine) {
			if (routine.owner.destroyed || routine.owner.gameObject.destroyed || !routine.body.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resume = Time.time + (wait == null ? Time.deltaTime : wait.seconds);
		}

		/// <summary>Calls the script's method of that name, public or not, as Unity's messages do.</summary>
		internal static void Send(MonoBehaviour script, string methodName, object value) {
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) { return; }
			try {
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
