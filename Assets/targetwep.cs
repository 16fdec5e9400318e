/*
 * Adds a PointerClick entry to the nearest EventTrigger on this object or one of its parents.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[System.Serializable]
public class targetwep : MonoBehaviour {
	
	public EventTrigger trigger;
	public EventTrigger.Entry entry;

	/// <summary>
	/// The entry is built in the constructor so it exists before Awake. Awake then needs an
	/// EventTrigger somewhere in the parent chain, and the entry it adds carries no listeners.
	/// </summary>
	public targetwep () {
		entry = new EventTrigger.Entry ();
	}
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void Awake () {
		trigger = (EventTrigger)GetComponentInParent (typeof(EventTrigger));
		entry.eventID = EventTriggerType.PointerClick;
		trigger.delegates.Add (entry);
	}
}
