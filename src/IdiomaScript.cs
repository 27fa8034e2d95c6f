/*
 * Component with an empty Start, so adding it changes nothing.
 */
using UnityEngine;


public class IdiomaScript : MonoBehaviour
{
	void Start ()
	{
		
	}
	
}
