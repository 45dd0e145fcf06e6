// Stand-in for the analytics plugin's singleton base: one shared behaviour per type, made on first use on its own object kept across scene loads.
using UnityEngine;

namespace Analytics
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
	{
		private static T instance;

		static MonoSingleton()
		{
			Engine.Resetting += delegate { instance = null; };
		}

		public static T Instance
		{
			get
			{
				// A destroyed instance counts as missing (the engine's null rule), so it is made again.
				if (instance == null || !instance)
				{
					GameObject owner = new GameObject();
					owner.name = typeof(T).Name;
					DontDestroyOnLoad(owner);
					instance = owner.AddComponent<T>();
				}
				return instance;
			}
		}
	}
}
