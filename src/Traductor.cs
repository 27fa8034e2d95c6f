/*
 * Marks a component with one clave key chosen in the inspector; no lookup happens here.
 */
using UnityEngine;
using UnityEngine.UI;

public class Traductor : MonoBehaviour {
	public enum clave{
		Levels,
		Play,
		Settings,
		Resume,
		Pause,
		Restart,
		Exit,
		Back,
		Sensibility,
		ConfirmacionSalir,
		Yes,
		Idioma,
	}
	public clave key;
}
