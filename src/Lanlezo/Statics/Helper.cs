/*
 * Loads static data files and hands each file's text to the IParser registered through Init. Init
 * must run before Load; while singleton is null, Load does nothing, not even invoking the
 * callback. Load reads versions.txt from streaming assets. That file's "result" object lists each
 * file name with a version under "versions", and each name + ".json" is read and parsed under the
 * name without its extension. The version set read last is kept in staticVersionSet and exposed as
 * JSON text by staticVersions.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using SimpleJSON;

namespace Lanlezo.Statics
{
	public class Helper
	{

		public delegate void LoadingListener(bool isSuccess);

		public static Helper singleton;

		JSONNode statics;

		private const string POST_FIX = ".json";
		private const string VERSION = "versions";
		private const string DATA = "data";
		private const string SEP = "/";

		IParser _parser;

		private static JSONClass staticVersionSet;

		private static string URL => "";

		/// <summary>
		/// Returns "{ }" before any load and null if the loaded set has no versions object;
		/// otherwise it logs each file version and returns the whole set.
		/// </summary>
		public static string staticVersions
		{
			get
			{
				if (staticVersionSet == null)
					return "{ }";

				JSONClass jsonClass = staticVersionSet[VERSION].AsObject;

				if (jsonClass == null)
					return null;

				foreach (var j in jsonClass.Keys)
				{
					Debug.Log("staticVersions : " + j + " : " + jsonClass[j]);
				}

				return staticVersionSet.ToString();
			}
		}

		public static void Init(IParser parser)
		{
			// A second call keeps the same instance and only swaps its parser.
			if (singleton == null)
				singleton = new Helper();

			singleton._parser = parser;
		}

		public static void Load(LoadingListener callback)
		{
			if (singleton == null)
				return;

			{
				if (singleton.LoadFromResources())
				{
					callback?.Invoke(true);
					return;
				}
			}
			callback?.Invoke(false);
		}

		private bool LoadFromResources()
		{
			string dir = Application.streamingAssetsPath + SEP;
			FileInfo sourceVersionFile = new FileInfo(dir + "versions.txt");
			if (!sourceVersionFile.Exists)
				return false;

			string loadedString = File.ReadAllText(dir + "versions.txt");

			staticVersionSet?.Clear();
			staticVersionSet = JSON.Parse(loadedString)["result"].AsObject;

			JSONClass versions = staticVersionSet[VERSION].AsObject;
			foreach (var file in versions.Keys)
			{
				// Stops at the first failing file; files parsed before it stay parsed.
				if (LoadData(file, versions[file].AsInt, File.ReadAllText(dir + file + POST_FIX)) == false)
					return false;
			}

			return true;
		}

		/// <summary>
		/// Fetches versions/&lt;platform&gt;.json, reads file paths from its "data" array and
		/// downloads each one. A file is reparsed only when no copy exists at persistentDataPath +
		/// path or that copy differs. Any request error or parse failure ends the run with false.
		/// </summary>
		IEnumerator Co_LoadFromServer(Helper.LoadingListener callback)
		{
			bool isSuccess = false;

			using (UnityWebRequest w = UnityWebRequest.Get(URL + VERSION + "/" + Application.platform + POST_FIX))
			{
				yield return w.SendWebRequest();

				if (w.error != null)
				{
					callback?.Invoke(isSuccess);
					yield break;
				}

				string loadedString = w.downloadHandler.text;
				JSONNode versions = JSON.Parse(loadedString);
				staticVersionSet = JSON.Parse(loadedString)["result"].AsObject;

				JSONArray files = versions[DATA].AsArray;
				for (int i = 0; i < files.Count; ++i)
				{
					string path = files[i];

					using (UnityWebRequest www = UnityWebRequest.Get(URL + path))
					{
						yield return www.SendWebRequest();

						if (www.error != null)
						{
							callback?.Invoke(isSuccess);
							yield break;
						}

						string filewww = www.downloadHandler.text;

						if (File.Exists(Application.persistentDataPath + path) == false || File.ReadAllText(Application.persistentDataPath + path) != filewww)
						{
							if (LoadData(path, versions[VERSION][path].AsInt, filewww) == false)
							{
								callback?.Invoke(isSuccess);
								yield break;
							}
						}

						// Short pause between downloads.
						yield return new WaitForSeconds(0.01f);
					}
				}
			}

			isSuccess = true;
			callback?.Invoke(isSuccess);
		}

		public bool LoadData(string fileName, int version, string loadedString)
		{
			// Always reports success; an exception from the parser propagates to the caller
			// instead.
			_parser.ParseStatic(Path.GetFileNameWithoutExtension(fileName), loadedString);
			return true;
		}

		public void SaveToLocal(string fileName, int version, string loadedString)
		{

		}
	}
}
