/*
 * Handles the left and right buttons by writing Ball's shared state: each press sets speedShot to
 * 3. The first press after isStart picks the direction by button. Later presses of either button
 * flip run between 0 and 1, and do nothing while run is -1 and isStart is false.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Sprites;
public class MenuO : MonoBehaviour {
public AudioClip soudPass;
public static bool isStart;
	// Use this for initialization
	void Start () {

		isStart = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void left(){
			AudioSource.PlayClipAtPoint(soudPass, transform.position);
		Ball.speedShot =3;
		if(isStart){
			isStart =false;
			Ball.run =0;
			
		}
		else if(Ball.run==1){
			Ball.run =0;
		}

		else if(Ball.run==0){
			Ball.run =1;
		}

	
	}
	
		public void right(){
			AudioSource.PlayClipAtPoint(soudPass, transform.position);
			Ball.speedShot =3;
		if(isStart){
			isStart =false;
			Ball.run =1;
		}
		else if(Ball.run==1){
			Ball.run =0;
		}
		
		else if(Ball.run==0){
			Ball.run =1;
		}
		
		
	}
	public void clcikPlay(){
		Application.LoadLevel("Play");
	}
	
}
