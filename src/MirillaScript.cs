/*
 * Aims with pointer drags. A drag turns aiming on, and each FixedUpdate then moves the dragged UI
 * element to the pointer, moves the mirror object the opposite way, and turns it toward mira with
 * an extra roll. A repeating DisparoLento fires from both guns while aiming, and releasing the
 * pointer stops it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MirillaScript : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler {

	private float widthCanvas;
	private float heigthCanvas;
	private GameObject objectCanvas;
	public bool draggingItem = false;
	public GameObject draggedItemGameObject;
	public GameObject mirrorGameObject;
	public Text coorX;
	public Text coorY;
	public float desfaseY;
	Vector3 posicionLocal;
	public GameObject arma1;
	public GameObject arma2;
	public GameObject bala;
	public GameObject mira;
	private GameObject clonefire;
	private GameObject clonefire2;
	private float posIniX;
	private float posIniY;
	private float posIniZ;
	private Vector3 canvasPosition;
	public Text tamX;
	public Text tamY;


	public void OnPointerUp(PointerEventData data){
		Debug.Log( "UP");
		draggingItem = false;
	}
	void Awake(){
		objectCanvas=GameObject.FindGameObjectWithTag("Canvas");
		widthCanvas=objectCanvas.GetComponent<RectTransform>().rect.width;
		heigthCanvas=objectCanvas.GetComponent<RectTransform>().rect.height;
		// Sets the scaler's reference resolution to the canvas size measured here in Awake.
		objectCanvas.GetComponent<CanvasScaler>().referenceResolution= new Vector2(widthCanvas,heigthCanvas);

	}
	void Start () {
		posIniX = mirrorGameObject.transform.position.x;
		posIniY = mirrorGameObject.transform.position.y;
		posIniZ = mirrorGameObject.transform.position.z;
		Debug.Log ("MS:X " + posIniX + " Y: " + posIniY + " Z: " + posIniZ);

		// Runs every 0.3 seconds after a 0.1 second delay, but fires only while draggingItem is
		// true.
		InvokeRepeating ("DisparoLento", 0.1f, 0.3f);
		tamX.text = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<RectTransform> ().rect.width.ToString();
		tamY.text = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<RectTransform> ().rect.height.ToString();
		// The rect position is its lower-left corner relative to the pivot. For a centred 800 by
		// 600 canvas it is (-400,-300), so a mouse at (400,300) maps to local (0,0).
		canvasPosition = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<RectTransform> ().rect.position;
		Debug.Log ("MS:Canvas dimension: X: " + tamX.text + " Y: " + tamY.text + " Canvas.position: "+GameObject.FindGameObjectWithTag ("Canvas").GetComponent<RectTransform> ().rect.position );

	}
	
	public void FixedUpdate() {
		if(draggingItem){
			posicionLocal = draggedItemGameObject.GetComponent<RectTransform> ().localPosition;
			Vector3 mp = Input.mousePosition+canvasPosition;
			draggedItemGameObject.GetComponent<RectTransform>().localPosition = new Vector3 (mp.x, mp.y , posicionLocal.z);
			// Moves opposite to the pointer at two-thirds scale: an mp.x of 150 places it 100
			// units left of posIniX.
			mirrorGameObject.GetComponent<Transform>().position =  new Vector3 (posIniX-mp.x/1.5f, posIniY-mp.y/1.5f, posIniZ);
			mirrorGameObject.transform.LookAt(mira.transform);
			// Adds a roll after LookAt that grows with horizontal offset: 10 degrees per 100 units
			// of mp.x, negated.
			mirrorGameObject.transform.Rotate(0, 0, -mp.x/10);
			coorX.text = mp.x.ToString();
			coorY.text = mp.y.ToString();
		}
	}
	public void DisparoRapido(){
		if (draggingItem) {
			clonefire = Instantiate (bala, arma1.transform.position, arma1.transform.rotation);
			clonefire2 = Instantiate (bala, arma2.transform.position, arma2.transform.rotation);
			clonefire.GetComponent<Rigidbody>().AddRelativeForce (new Vector3 (0, 0, 3000), ForceMode.Impulse);
			clonefire2.GetComponent<Rigidbody>().AddRelativeForce (new Vector3 (0, 0, 3000), ForceMode.Impulse);
		}
	}
	public void DisparoLento(){
		if (draggingItem) {
			clonefire = Instantiate (bala, arma1.transform.position, arma1.transform.rotation);
			clonefire2 = Instantiate (bala, arma2.transform.position, arma2.transform.rotation);
			clonefire.GetComponent<Rigidbody>().AddRelativeForce (new Vector3 (0, 0, 3000), ForceMode.Impulse);
			clonefire2.GetComponent<Rigidbody>().AddRelativeForce (new Vector3 (0, 0, 3000), ForceMode.Impulse);
		}
	}
	public void OnPointerDown(PointerEventData data) {
		Debug.Log ("DOWN");
	}
	/// <summary>
	/// Only the first drag sets the flag, and OnPointerUp clears it, so aiming lasts from the first
	/// drag until release.
	/// </summary>
	public void OnDrag(PointerEventData data) {
		if(!draggingItem){
			Debug.Log("DRAG");
			draggingItem = true;

		} 
	}
}
