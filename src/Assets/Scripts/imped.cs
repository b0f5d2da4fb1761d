/*
 * Moves an obstacle horizontally, but only while the level is 3. Start records the starting x and
 * sets a random speed in -1.5 to 1.5. Because motion goes along Vector2.left, a positive speed
 * moves the obstacle left. Bounds follow from the start: at x 0, maxMove is 1 and minMove is -2.
 * Crossing maxMove makes the speed positive (leftward); crossing minMove makes it negative
 * (rightward).
 */
using UnityEngine;

public class imped : MonoBehaviour {
	
	float  maxMove ;
	float  minMove ;
	float lengthMove;
	float pos;
	public float speed;


	// Use this for initialization
	void Start () {
		lengthMove =1.0f;
		pos = transform.position.x;
		moveTo ();
	
	}
	
	// Update is called once per frame
	void Update () {
		move ();
	
	}

	void moveTo(){
		maxMove = transform.position.x + lengthMove;
		minMove = pos - (lengthMove*2);
		
		float maxSpeed =1.5f;
		float newSpeed = Random.Range (-maxSpeed,maxSpeed);
		int roll = Random.Range (0,100);
		// Negating a range symmetric about zero leaves the spread unchanged; only the sign of this
		// roll changes.
		if (roll % 3 ==1) {
			newSpeed= -newSpeed;
		}
		setSpeed (newSpeed);

		
	}
	
	public void move(){

		if (Quanlydiem.LEVEL ==3) {
		transform.Translate (Vector2.left*speed*Time.deltaTime);

			if(transform.position.x >=maxMove){

				if(transform.position.x <= -18f){
					speed = -Mathf.Abs(speed);
				}
				else{
					speed = Mathf.Abs(speed);
				}

		
			}else if(transform.position.x <= minMove){
				
				speed = -Mathf.Abs(speed);
			
			}
		}

		
	}
	public void setSpeed(float s){
		speed = s;

	}
}
