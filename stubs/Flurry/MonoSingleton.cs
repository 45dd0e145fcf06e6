// Stand-in for the analytics plugin's singleton base: one shared behaviour per type, made on first use on its own object kept across scene loads.
using UnityEngine;

namespace Analytics
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
	{
		private static T instance;

		public static T Instance
		{
			get
			{
				// A destroyed instance (also after Engine.Reset) counts as missing, so it is made again.
				if (!instance)
				{
					GameObject owner = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(owner);
					instance = owner.AddComponent<T>();
				}
				return instance;
			}
		}
	}
}
