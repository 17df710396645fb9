using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SimpleJSON;

namespace Lanlezo.Statics
{
	public partial class DataBase
	{
		// JSON 오브젝트의 값을 같은 이름의 public 필드에 넣는다
		private static void FillInstance(object instance, JSONClass json)
		{
			// Newtonsoft matches JSON keys to members by name. ParseJson runs afterwards, so it
			// sees the filled fields.
			JsonConvert.PopulateObject(json.ToString(), instance);
			(instance as Data)?.ParseJson();
		}

		private static void Init<T>(TYPE_BY by)
		{
			// Creates the per-type map only once. A repeat call keeps existing entries, which is
			// why Clear runs before a reload.
			if (by == TYPE_BY.ID && !object_set_by_id.ContainsKey(typeof(T)))
				object_set_by_id.Add(typeof(T), new Dictionary<int, object>());

			if (by == TYPE_BY.KEY && !object_set_by_key.ContainsKey(typeof(T)))
				object_set_by_key.Add(typeof(T), new Dictionary<string, object>());
		}

		// 테이블을 다시 읽기 전에 이전에 읽은 값을 비운다
		public static void Clear(Type t)
		{
			object_set_by_id.Remove(t);
			object_set_by_key.Remove(t);
		}
	}
}
