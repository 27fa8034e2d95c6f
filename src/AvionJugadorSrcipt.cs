/*
 * Player health starts at 100. Each trigger hit by an object tagged balaEnemiga removes the
 * bullet, subtracts one, refreshes the health text, spawns an explosion and briefly tints an
 * image. When health reaches zero, the player is destroyed and the game-over text is shown.
 */
using UnityEngine;
using UnityEngine.UI;


public class AvionJugadorSrcipt : MonoBehaviour
{
	int vida;
	public GameObject explosionPrefab;
	public Text vidaTexto;
	public Text gameOverTexto;
	public Image alphaVida;
	public Color colorHerido;
	public Color colorSano;
	
	void Start ()
	{
		vida = 100;
		vidaTexto.text = vida.ToString ();
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "balaEnemiga") {
			Destroy(other.gameObject);
			vida--;
			vidaTexto.text = vida.ToString ();
			Impactado ();
			Instantiate(explosionPrefab, transform.position, transform.rotation);
			if(vida < 1){
				Destroy(gameObject);
				gameOverTexto.transform.gameObject.SetActive(true);
			}
		}
	}


	void Impactado() {
		alphaVida.color = colorHerido;
		colorHerido.a = colorHerido.a + 0.003f;
		colorSano.a = colorSano.a + 0.003f;
		// Cancelling first keeps only the latest revert pending, so rapid hits hold the hurt tint
		// until 0.42 seconds after the last one.
		CancelInvoke ();
		Invoke ("Sano", 0.42f);
	}
	void Sano() {
		alphaVida.color = colorSano;
	}
}
