/*
 * Pauses and resumes play by switching Time.timeScale between 1 and 0, swapping the controls for
 * the pause panel and showing the ad object held by healthBar.healthB. The colour of the volume
 * icon records whether sound is muted, and the character-select button is disabled during the
 * tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class pauseMenu : MonoBehaviour {

	public GameObject pausePanel;
	public GameObject controls;
	public GameObject btnCharacterSlct;
	public Text textoOscurecer;
	public Image imgVolum;

	void Start(){
		if (tutorial.tuto) {
			btnCharacterSlct.GetComponent<Image> ().color = Color.black;
			btnCharacterSlct.GetComponent<Button> ().interactable = false;
			textoOscurecer.color = Color.black;
		}
		if (AudioListener.volume == 0) {
			imgVolum.color = Color.gray;
		}
	}
	public void Pause () {
		// Any timeScale other than exactly 1 is treated as paused, so this call resumes play.
		if (Time.timeScale == 1f) {
			healthBar.healthB.easyGoogleMobileAd.SetActive (true);
			controls.SetActive (false);
			gameObject.SetActive (false);
			pausePanel.SetActive (true);
			Time.timeScale = 0f;
			warrior.Twarrior.kiSound.Stop ();
		} else {
			pausePanel.SetActive (false);
			gameObject.SetActive (true);
			Time.timeScale = 1f;
			controls.SetActive (true);
			healthBar.healthB.easyGoogleMobileAd.SetActive (false);
		}
	}
	/// <summary>
	/// White means sound is on. Start greys the icon when volume is already 0, which keeps the icon
	/// and the listener in step.
	/// </summary>
	public void volume(){
		if (imgVolum.color == Color.white) {
			AudioListener.volume = 0;
			imgVolum.color = Color.gray;
		} else {
			AudioListener.volume = 1;
			imgVolum.color = Color.white;
		}
	}

}
