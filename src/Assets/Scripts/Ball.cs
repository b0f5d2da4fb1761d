/*
 * Moves the ball and scores it. Each frame, Move pushes the ball sideways according to the shared
 * static run (0 one way, 1 the other, any other value no push), then the ball drifts down at
 * speedShot. Touching a "caumon" object calls Goal, which resets the ball, raises the score and
 * level held in Quanlydiem and retunes the speed. Touching "duongbien", or passing 20 points,
 * calls gameOver. MenuO's buttons write run and speedShot directly.
 */
using UnityEngine;
using UnityEngine.UI;


public class Ball : MonoBehaviour {

	private GameObject pLeft;
	private GameObject pRight;
	public Vector3 speed;
	public Vector2 movingForce;
	private Rigidbody2D rigidBody2D;


public static int run;

private Touch touch;

public Text txtDiem;
public Vector3 defaulBall;
imped im;

public GameObject camera;

Quanlydiem ql;
public static float speedShot;
public AudioClip soudShot;
public AudioClip soudTick;
public AudioClip soudFail;

void Start () {
	defaulBall = transform.position;
		rigidBody2D = GetComponent<Rigidbody2D> ();
		run = -1;

		Quanlydiem.DIEM = 0;
		txtDiem.text = "0";

		Quanlydiem.LEVEL = 0;


	
		ql = camera.GetComponent<Quanlydiem>();
	speedShot = 2;
	Quanlydiem.LEVEL = 1;
	}
void Update () {
		
		Move(run);

		transform.Translate (Vector2.down*speedShot*Time.deltaTime);
		
	}
	public void Goal(){
		AudioSource.PlayClipAtPoint(soudTick, transform.position);
		speedShot =1.5f;
		Quanlydiem.DIEM ++;
		txtDiem.text = Quanlydiem.DIEM + "";
		transform.position = defaulBall;
		// Scores up to 10 show a marker from le1. From 11 on, the le2 set is used with the score
		// offset by 10.
		if(Quanlydiem.DIEM <=10){
		ql.detailLevel();
		}
		else{
			ql.detailLevel2();
		}


		// Stopping sideways motion and setting isStart lets the next button press choose a fresh
		// direction.
		run =-1;
		MenuO.isStart = true;
		// Later checks overwrite earlier ones, so their order decides the speed: at 5 points it
		// ends at 3.5, at 7 it ends at 4.
		if(Quanlydiem.DIEM >4){
			speedShot=3.5f;
		}
		if(Quanlydiem.DIEM >6){
			speedShot=4;
		}
		if(Quanlydiem.DIEM > 5){
			Quanlydiem.LEVEL = 2;


			if(Quanlydiem.DIEM > 10){
				if(Quanlydiem.DIEM >= 15){
				speedShot = 3;
				}
				else{
					speedShot = 2;
				}
			Quanlydiem.LEVEL =3;
			}	
			if(Quanlydiem.DIEM >7){
			speedShot = 2.5f;
			}
		}
		if(Quanlydiem.DIEM >20 ){

			gameOver();
		}

	}
	
	void OnTriggerEnter2D (Collider2D coll){
		if (coll.gameObject.tag == "caumon") {
			Goal();
		}
	}
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "caumon") {
			Goal();
		}
		if (coll.gameObject.tag == "duongbien") {
			gameOver();
		}
	}
	public void gameOver(){
		AudioSource.PlayClipAtPoint(soudFail, transform.position);
	    // Saved under "diem" so the Gameover scene can show it.
	    PlayerPrefs.SetInt ("diem", Quanlydiem.DIEM);
		Application.LoadLevel ("Gameover");
	}
	
	public void shot(){
		AudioSource.PlayClipAtPoint(soudShot, transform.position);
		// The high speed lasts until the next Goal or button press overwrites it.
		speedShot = 7f;
		run = -1;
		MenuO.isStart = true;
		transform.Translate (Vector2.down*speedShot*Time.deltaTime);

	}

	private void Move(int direction){
		if (direction == 0) {

			rigidBody2D.AddForce (-movingForce);
			gameObject.transform.Translate (-speed * Time.deltaTime);

		} else if (direction == 1) {


			rigidBody2D.AddForce (movingForce);
			gameObject.transform.Translate (speed * Time.deltaTime);


		}
		}


		
		
}
