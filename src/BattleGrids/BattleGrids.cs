using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleGrids
{
	// 전투 메시지 : GridDictionary 를 Message 로 보내면 id 에 등록된 핸들러가 받는다
	public class Conductor
	{
	}

	public class GridDictionary
	{
		readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public void Put(string key, bool overwrite, object value)
		{
			if (overwrite || !_values.ContainsKey(key))
				_values[key] = value;
		}

		public object Get(string key, ref bool found)
		{
			found = _values.TryGetValue(key, out var value);
			return value;
		}
	}

	public class Message
	{
		public int Id { get; }
		public GridDictionary Data { get; }

		public Message(int id, GridDictionary data)
		{
			Id = id;
			Data = data;
		}

		public void SetGroup(int group) { }
	}

	public class MessageDispatcher_Layer1 : ScriptableObject
	{
		readonly Dictionary<int, Action<Conductor, Message>> _handlers = new Dictionary<int, Action<Conductor, Message>>();

		public void SetHandler(int messageId, Action<Conductor, Message> handler) => _handlers[messageId] = handler;

		public void DispatchMessage(Conductor conductor, Message message)
		{
			if (_handlers.TryGetValue(message.Id, out var handler))
				handler(conductor, message);
			else
				Debug.LogWarning($"no handler for message {message.Id}");
		}
	}

	public class SingletonScriptableObject<T> : ScriptableObject where T : ScriptableObject
	{
		static T _instance;
		public static T instance => _instance ? _instance : (_instance = CreateInstance<T>());
	}
}

namespace ValdaRix.Battle
{
	// 공격자와 데미지 배율
	public class InteractionSignal
	{
		public Unit Sender { get; }
		public float Value { get; }

		public InteractionSignal(Unit sender, int kind, float value)
		{
			Sender = sender;
			Value = value;
		}
	}
}
