// Stand-in for the Unity engine's player loop. The host builds a scene of GameObjects and calls
// Frame() to run one frame of a fixed Time.deltaTime: Start, 2D contacts, OnMouseDown, Update, then
// the invokes and coroutines that have come due, then a pending level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Scheduled
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
			public float repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Scheduled> scheduled = new List<Scheduled>();
		internal static int frame;
		internal static string pendingLevel;
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static readonly List<string> loadedLevels = new List<string>();
		public static bool quit;

		public static void Frame()
		{
			frame++;
			Input.BeginFrame();
			foreach (MonoBehaviour behaviour in Live())
			{
				if (!behaviour.started && Alive(behaviour))
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			Contacts();
			if (Input.mouseDown)
			{
				Component hit = Physics.Under(Input.mousePosition, true);
				if (hit != null)
				{
					hit.gameObject.Send("OnMouseDown");
				}
			}
			foreach (MonoBehaviour behaviour in Live())
			{
				if (behaviour.started && Alive(behaviour))
				{
					behaviour.Call("Update");
				}
			}
			RunDue();
			Input.EndFrame();
			if (pendingLevel != null)
			{
				LoadPending();
			}
		}

		public static void Run(float seconds)
		{
			for (int i = Mathf.RoundToInt(seconds / Time.deltaTime); i > 0 && !quit; i--)
			{
				Frame();
			}
		}

		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray())
			{
				Object.Destroy(o);
			}
			scheduled.Clear();
			contacts.Clear();
			loadedLevels.Clear();
			frame = 0;
			pendingLevel = null;
			quit = false;
			Input.Reset();
			PlayerPrefs.prefs.Clear();
			Application.platform = RuntimePlatform.WindowsPlayer;
			Application.loadedLevelName = "";
			SystemInfo.deviceModel = "PC";
			Social.Active = new LocalSocialPlatform();
			AGSClient.ready = false;
			AGSClient.overlaysShown = 0;
			AGSAchievementsClient.progress.Clear();
			UnityEngine.Advertisements.Advertisement.shown = 0;
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
		}

		static bool Alive(MonoBehaviour behaviour)
		{
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void Contacts()
		{
			List<Collider2D> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
			HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && a.Overlaps(b))
					{
						touching.Add((a, b));
						if (!contacts.Contains((a, b)))
						{
							// Sent on any new overlap of 2D colliders on different objects,
							// triggers included and with no Rigidbody2D needed. Unity needs a body
							// and sends OnTriggerEnter2D for triggers.
							a.gameObject.Send("OnCollisionEnter2D", new Collision2D { collider = b });
							b.gameObject.Send("OnCollisionEnter2D", new Collision2D { collider = a });
						}
					}
				}
			}
			contacts = touching;
		}

		internal static void Schedule(MonoBehaviour owner, string method, IEnumerator routine, float delay, float repeat)
		{
			scheduled.Add(new Scheduled { owner = owner, method = method, routine = routine, due = Time.time + delay, repeat = repeat });
		}

		// Runs a coroutine to its next yield and schedules the step after it.
		internal static void Resume(Scheduled step)
		{
			if (step.routine.MoveNext())
			{
				WaitForSeconds wait = step.routine.Current as WaitForSeconds;
				Schedule(step.owner, null, step.routine, wait == null ? 0f : wait.seconds, -1f);
			}
		}

		// Each item that has come due runs once this frame, earliest first.
		static void RunDue()
		{
			foreach (Scheduled item in scheduled.Where(s => s.due <= Time.time + 0.0001f).OrderBy(s => s.due).ToList())
			{
				if (!scheduled.Contains(item))
				{
					continue;
				}
				if (item.routine != null || item.repeat < 0f)
				{
					scheduled.Remove(item);
				}
				else
				{
					item.due += item.repeat;
				}
				if (item.routine != null)
				{
					Resume(item);
				}
				else
				{
					item.owner.Call(item.method);
				}
			}
		}

		static void LoadPending()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToList())
			{
				Object.Destroy(o);
			}
			contacts.Clear();
			Application.loadedLevelName = level;
			loadedLevels.Add(level);
			Console.WriteLine("Loaded level " + level);
		}
	}
}
