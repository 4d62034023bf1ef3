using System.Collections;
using UnityEngine;

public class ShareAndRate : MonoBehaviour
{
   
    public string subject = "Subject text";
    public string body = "Actual text (Link)";

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
		// idioma 0 selects the English text and 1 the Spanish text. Any other value keeps the
		// subject set in the Inspector.
		switch(estadoApp.estApp.idioma){
		case 0:
			subject = "Use your ki energy to defeat all enemies in this great adventure. Get it on Google Play";
			break;
		case 1:
			subject = "Usa tu ki para derrotar a todos los enemigos en esta gran aventura. Descargalo gratis en Google Play Store";
			break;
		}
        // This always replaces whatever body was set in the Inspector.
        body = "https://play.google.com/store/apps/details?id=com.ZalvaNo.TheSaiyanWarriors";
    }

    

    /// <summary>
    /// Ons the android text sharing click.
    /// </summary>
    public void OnAndroidTextSharingClick()
    {
        StartCoroutine(ShareAndroidText());
    }

    /// <summary>
    /// Shares the android text.
    /// </summary>
    /// <returns>The android text.</returns>
    private IEnumerator ShareAndroidText()
    {
        // The intent is built only after the current frame has finished rendering.
        yield return new WaitForEndOfFrame();

        // Create jo AJC and AJO.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

        // Set Action.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        // Add subject and Add Text
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        // Create Activity object.
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        

        // Start activity 
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);
    }

    /// <summary>
    /// Ons the iOs text sharing click.
    /// </summary>
    public void OniOSTextSharingClick()
    {
    }
	
	public void RateUs(){
		
			Application.OpenURL("market://details?id=" + "com.ZalvaNo.TheSaiyanWarriors");
		
	}
}
