/*
 * Holds the score and level shared by all scripts, and shows exactly one marker per score. It uses
 * le1 indexed by the score, or o2's set le2 indexed by score minus 10.
 */
using UnityEngine;

public class Quanlydiem : MonoBehaviour {
	
	public static int DIEM;
	public static int LEVEL;
	public GameObject[] le1;
	public GameObject[] le2;
	public GameObject o1;
	public GameObject o2;

	// Use this for initialization
	void Start () {
				

	}
	
	// Update is called once per frame
	void Update () {
	

	}
	public void detailLevel(){
		for(int i=0;i<le1.Length;i++){
			le1[i].SetActive(false);

		}
		le1[DIEM].SetActive(true);


		
	}
	public void detailLevel2(){
		o1.SetActive(false);
		o2.SetActive(true);
		for(int i=0;i<le2.Length;i++){
			le2[i].SetActive(false);
			
		}
		// le2 needs an entry at DIEM-10: Goal calls this method before gameOver even at 21 points.
		le2[DIEM-10].SetActive(true);

		
		
	}
}
