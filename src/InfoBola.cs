using UnityEngine;

/// <summary>
/// Labels a ball with a colour type used for matching.
/// </summary>
public class InfoBola : MonoBehaviour {

	public tipoB tipoBall;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public enum tipoB{
		none,
		rojo,
		azul,
	}
}
