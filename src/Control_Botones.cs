/*
 * Button handler set up through two inspector enums. When Accion runs on a button of type
 * LoadScene, it loads the scene named by escenaLoad through Application.LoadLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Control_Botones : MonoBehaviour
{
	
	public enum tipoBoton
	{
		none,
		LoadScene,
		Create_Player,
		Delete,
		YesDelete,
		Boton_Start,
	}

	public enum tipoEscena
	{
		none,
		Main,
		Escena1,
		Escena2,
	}
	/// <summary>
	/// Must match a scene name in the build settings for LoadLevel to find it.
	/// </summary>
	public string escenaLoad;
	public tipoEscena escena;
	public tipoBoton boton;
	
	// Use this for initialization
	void Start ()
	{
		if (escena == tipoEscena.Main) {
			
		}
		if (escena == tipoEscena.Escena1) {
			
		}
		if (escena == tipoEscena.Escena2) {
			
		}
		
		
	}
	/// <summary>
	/// Public so a UI click event can call it. The LoadScene check does not return early, so the
	/// scene checks below still run in the same call.
	/// </summary>
	public void Accion ()
	{
		if (boton == tipoBoton.LoadScene) {
			Application.LoadLevel (escenaLoad); 
		}

		if (escena == tipoEscena.Main) {


		}
		if (escena == tipoEscena.Escena1) {
			if(boton == tipoBoton.Boton_Start ){
			}
		}
		if (escena == tipoEscena.Escena2) {
			if (boton == tipoBoton.Delete) {
			}
			if (boton == tipoBoton.Create_Player) {
			}
			if (boton == tipoBoton.YesDelete) {
			}
		} 
	}
}
