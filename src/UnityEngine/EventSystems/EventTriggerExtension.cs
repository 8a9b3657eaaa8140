namespace UnityEngine.EventSystems
{
	/// <summary>
	/// UnityEngine.EventSystems 类型的扩展.
	/// </summary>
	public static class EventTriggerExtension
	{
		/// <summary>
		/// 获取 GameObject 上的 EventTrigger 组件.
		/// </summary>
		/// <returns>GameObject 上的 EventTrigger 组件.</returns>
		/// <param name="gameObject">目标对象.</param>
		public static EventTrigger GetEventTrigger(this GameObject gameObject)
		{
			EventTrigger trigger = gameObject.GetComponent<EventTrigger>();
			if (trigger == null)
			{
				trigger = gameObject.AddComponent<EventTrigger>();
			}
			return trigger;
		}

		/// <summary>
		/// 为 EventTrigger 组件添加 listener.
		/// </summary>
		/// <returns>无.</returns>
		/// <param name="trigger">目标触发器组件.</param>
		/// <param name="eventType">Trigger 类型.</param>
		/// <param name="callback">回调.</param>
		public static void AddEventListener(this EventTrigger trigger, EventTriggerType eventType,
			UnityEngine.Events.UnityAction<BaseEventData> callback)
		{
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = eventType;
			entry.callback.AddListener(callback);
			trigger.triggers.Add(entry);
		}
	}
}
