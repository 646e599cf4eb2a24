// Stand-in for Unity events (UnityEngine.Events) and pointer events (UnityEngine.EventSystems).
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	/// <summary>
	/// Holds no pointer data, unlike Unity's class.
	/// </summary>
	public class PointerEventData
	{
	}
}
