/*
 * Stores an inspector-set tipoB value; the class has no behaviour.
 */
using UnityEngine;

public class DetectorBola : MonoBehaviour
{
	public tipoB tipoDetector;
	
	public enum tipoB{
		none,
		rojo,
		azul,
	}
}
