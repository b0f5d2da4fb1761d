/*
 * Plays the fail sound, then shows the score that Ball saved under "diem". It replaces the stored
 * record "diem_ky_luc" when that score beats it, and shows a win message above 20 points. It then
 * resets the shared score and level for the next round.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameover : MonoBehaviour {
	public Text txtDiem;
	public Text txtDiemKyLuc;
	public Text t2;
	 public AudioClip soudFail;

	// Use this for initialization
	void Start () {
			AudioSource.PlayClipAtPoint(soudFail, transform.position);
		int diem = PlayerPrefs.GetInt ("diem");
		txtDiem.text = diem + "";
		int diem_ky_luc = PlayerPrefs.GetInt ("diem_ky_luc");
		if (diem > diem_ky_luc) {
			diem_ky_luc = diem;
			PlayerPrefs.SetInt ("diem_ky_luc",diem_ky_luc);
		}
		if(diem>20){
			t2.text = "WIN GAME !!!";
		}
		txtDiemKyLuc.text = diem_ky_luc + "";
		Quanlydiem.DIEM = 0;
		Quanlydiem.LEVEL = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
