/*
 * Destroys any object entering the trigger whose tag matches a listed tag.
 */
using UnityEngine;

public class ColliderDestory : MonoBehaviour {
	public string[] tags;

	void OnTriggerEnter (Collider other) {
		foreach(string _tag in tags)
			if( _tag == other.tag)
				Destroy(other.gameObject);
	}
}
