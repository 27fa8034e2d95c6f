/*
 * Watches the first touch each frame and remembers where it began. When the touch ends, a
 * horizontal travel greater than minSwipeDistX calls MoveRight or MoveLeft by direction. Vertical
 * movement is ignored.
 */
using UnityEngine;


public class SwipeDetector : MonoBehaviour
{
	public float minSwipeDistY;
	public float minSwipeDistX;
	private Vector2 startPos;
	private Animator animator;
	private int estado;
	private float swipeValueX;
	private float swipeValueY;

	
	void Start ()
	{

	}

	
	void Update ()
	{
		if (Input.touchCount > 0) {
			Touch touch = Input.touches [0];
			switch (touch.phase) {
			case TouchPhase.Began:
				startPos = touch.position;
				break;
		case TouchPhase.Ended:
				// This magnitude is just the absolute x difference: a start at 100 and an end at
				// 40 gives 60.
				float swipeDistHorizontal = (new Vector3 (touch.position.x, 0, 0) - new Vector3 (startPos.x, 0, 0)).magnitude;
				if (swipeDistHorizontal > minSwipeDistX) {
					swipeValueX = Mathf.Sign (touch.position.x - startPos.x);
					if (swipeValueX > 0)//right swipe
						MoveRight ();
					else if (swipeValueX < 0)//left swipe
						MoveLeft ();
				}
				break;
			}
		}
	}
	public void MoveLeft(){
	}
	public void MoveRight(){
	}
}
