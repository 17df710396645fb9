/*
 * Keeps every parsed static row in two shared static registries per type: one keyed by the public
 * int field id, and one keyed by the public string field key. Parse<T> turns a JSON array into T
 * instances and files each one under whichever of those fields T declares. The getters call
 * Init<T> first and then read the registries. The registries grow with each Parse call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SimpleJSON;

namespace Lanlezo.Statics
{
	public partial class DataBase
	{
		public enum TYPE_BY { ID, KEY }
		private static bool _initialized;
		private static Dictionary<Type, Dictionary<int, object>> object_set_by_id = new Dictionary<Type, Dictionary<int, object>>();
		private static Dictionary<Type, Dictionary<string, object>> object_set_by_key = new Dictionary<Type, Dictionary<string, object>>();

		/// <summary>
		/// 가져온 다음 다시 가져올지 여부 결정 하는 함수
		/// </summary>
		public static bool Initialized => _initialized;
		/// <summary>
		/// 이 함수는 가져와 졌는지 테스트용
		/// </summary>
		public static void SetInitialized() {_initialized = true;}

		/// <summary>
		/// Rows are registered one at a time, so a duplicate throws after earlier rows of the same
		/// array are already stored. The id is unboxed with (int), so T's id field must be declared
		/// int. The string dictionaries also need a non-null key on each row.
		/// </summary>
		public static void Parse<T>(string jsonString) where T : new()
		{
			JSONNode root = JSON.Parse(jsonString);
			JSONArray data = root.AsArray;
			Type t = typeof(T);

			for (int i = 0; i < data.Count; ++i)
			{
				T t_instance = new T();
				if (t != typeof(string))
					FillInstance(t_instance, data[i] as JSONClass);

				// Both duplicate checks run before either dictionary is touched, so a rejected row
				// is stored in neither.
				if (t.GetField("id") != null && object_set_by_id.ContainsKey(t) && object_set_by_id[t].ContainsKey((int)t.GetField("id").GetValue(t_instance)))
				{
					throw new Exception("ERROR Duplicate : [class : " + t.ToString() + "] [key : " + t.GetField("id").GetValue(t_instance) + "] [id : " + t.GetField("id").GetValue(t_instance) + "]");
				}

				if (t.GetField("key") != null && object_set_by_key.ContainsKey(t) && object_set_by_key[t].ContainsKey((string)t.GetField("key").GetValue(t_instance)))
					throw new Exception("ERROR Duplicate : [class : " + t.ToString() + "] [key : " + t.GetField("key").GetValue(t_instance) + "] [id : " + t.GetField("id").GetValue(t_instance) + "]");

				// "id" 가 존재한다?
				if (t.GetField("id") != null)
				{
					if (!object_set_by_id.ContainsKey(t))
						object_set_by_id.Add(t, new Dictionary<int, object>());

					object_set_by_id[t].Add((int)t.GetField("id").GetValue(t_instance), t_instance);
				}

				// "key" 가 존재한다?
				if (t.GetField("key") != null)
				{
					if (!object_set_by_key.ContainsKey(t))
						object_set_by_key.Add(t, new Dictionary<string, object>());

					object_set_by_key[t].Add((string)t.GetField("key").GetValue(t_instance), t_instance);
				}
			}
		}
		public static int GetCount<T>()
		{
			Init<T>(TYPE_BY.ID);
			return object_set_by_id[typeof(T)].Count;
		}
		/// <summary>
		/// Throws KeyNotFoundException when no T row has this id, or when no T rows were indexed by
		/// id at all.
		/// </summary>
		public static T Get<T>(int id)
		{
			Init<T>(TYPE_BY.ID);
			return (T)object_set_by_id[typeof(T)][id];
		}

		public static T Get<T>(string key)
		{
			Init<T>(TYPE_BY.KEY);
			return (T)object_set_by_key[typeof(T)][key];
		}

		public static string[] GetKeys<T>()
		{
			Init<T>(TYPE_BY.KEY);
			return object_set_by_key[typeof(T)].Keys.ToArray();
		}

		public static int[] GetIds<T>()
		{
			Init<T>(TYPE_BY.ID);
			return object_set_by_id[typeof(T)].Keys.ToArray();
		}

		/// <summary>
		/// Unlike the single-row getters, this returns null instead of throwing when nothing of
		/// type T was indexed under the chosen field.
		/// </summary>
		public static T[] GetValues<T>(TYPE_BY by)
		{
			Init<T>(by);

			if (by == TYPE_BY.ID)
			{
				if (object_set_by_id.ContainsKey(typeof(T)))
					return object_set_by_id[typeof(T)].Select(x => (T)x.Value).ToArray();
			}
			else
			{
				if (object_set_by_key.ContainsKey(typeof(T)))
					return object_set_by_key[typeof(T)].Select(x => (T)x.Value).ToArray();
			}

			return null;
		}

		/// <summary>
		/// Copies the array into a new list, so callers can change it without touching the
		/// registry; a null from GetValues passes straight through.
		/// </summary>
		public static List<T> GetValuesToList<T>(TYPE_BY by)
		{
			Init<T>(by);
			T[] t = GetValues<T>(by);

			if (t != null)
			{
				List<T> list = new List<T>();
				list.AddRange(t);
				return list;
			}

			return null;
			
		}
	}
}
