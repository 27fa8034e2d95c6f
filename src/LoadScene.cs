/*
 * Loads the scene named by escena and restores Time.timeScale to 1, so a frozen game runs again.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour
{
	public string escena;
	
	public void OnClick ()
	{
		Application.LoadLevel (escena);
		Time.timeScale = 1;
	}
	
}
