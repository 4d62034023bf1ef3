/*
 * Manages one rewarded video ad for the game. A single instance survives scene loads, subscribes
 * to the ad events in Start, loads ads on request, and keeps a show button and its label enabled
 * only while an ad is ready. Loading is refused once lives exceed 4, and both a failed load and a
 * closed ad trigger another load. The reward handler either adds a life or revives the character
 * depending on idContinuar, and the revive applies once before idContinuar returns to 0.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;


public class videoReward : MonoBehaviour
{   
    /// <summary>
    /// Shared instance set by the first Awake; later copies destroy themselves.
    /// </summary>
    public static videoReward rewarVideo;
    public bool cargado,permitirCargarVideo;
    public Text texto;
    public Text txtoIntetosToLoadVideos;

    public Text txtBoton;
    public Button btnMostrar;
    private RewardBasedVideoAd rewardVideoAd;
    public  int veces;
    /// <summary>
    /// Selects whether textoColor touches txtBoton: only 1 does, and any other value leaves the
    /// label colour alone.
    /// </summary>
    public int  id;
    [Header("Continuar")]
    public Button btnContinuar;
    public Text  textoContinuar;
    public desactivarImgsBotones scriptHideImgBotonContinuar;
    /// <summary>
    /// 1 means the next reward revives the character and the continue button is enabled when an ad
    /// is ready; 0 means the reward adds a life.
    /// </summary>
    public int idContinuar;

    void Awake() {
        // Primero nos aseguramos de que no exista una opcion del mismo script
        if(rewarVideo == null) {
            // mantenemos referencia en a la clave
            rewarVideo = this;
            // invocamo al metodo DontDestroyOnload para que la informacion pase a la siguiente scena
            DontDestroyOnLoad(this.gameObject);
        } else if (rewarVideo != this) {
            // De lo contrario destruimos la opcion nueva para que no tengamos opciones idénticas
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {         
        Debug.Log("listo------------------ y que pasa conchetumaree!!!!!!");
        this.rewardVideoAd = RewardBasedVideoAd.Instance;
        this.rewardVideoAd.OnAdLoaded += HandleRewardBasedVideoLoaded;
        this.rewardVideoAd.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        this.rewardVideoAd.OnAdOpening += HandleRewardBasedVideoOpened;
        this.rewardVideoAd.OnAdStarted += HandleRewardBasedVideoStarted;
        this.rewardVideoAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
        this.rewardVideoAd.OnAdClosed += HandleRewardBasedVideoClosed;
        this.rewardVideoAd.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
    }

    /// <summary>
    /// Enables the continue button, whitens its text and re-enables the image script only when
    /// idContinuar is 1 and all three references are set.
    /// </summary>
    void continuarVideoVida() {
        switch(idContinuar) {
            case 0:
            break;
            case 1:
                // logica si el contador de videoRewardIDcontinuar esta en 1
                if(btnContinuar && textoContinuar && scriptHideImgBotonContinuar) {
                    btnContinuar.interactable = true;  
                    textoContinuar.color = Color.white; 
                    scriptHideImgBotonContinuar.enabled = true;
                }
            break;
        }
    }

    void textoColor(Color color) {        
        switch(id) {
            case 0: 
            break;
            case 1: 
                // logica si el contador de la opcion esta en 1
                txtBoton.color = color;
            break;
        }
    }

    /// <summary>
    /// Disables the show button and darkens its label before requesting a load, so it stays
    /// unusable until the loaded handler enables it again.
    /// </summary>
    public void ComenzarCarga() {
        btnMostrar.interactable = false;
        textoColor(Color.black);
        cargarVideos();
    }
    
    public void cargarVideos() {

        // With more than 4 lives loading is switched off, and since this class never sets the flag
        // back to true, later calls also skip loading.
        if(estadoApp.estApp.vidas>4) {
            permitirCargarVideo = false;
        }


        if(permitirCargarVideo) {

                // A request only goes out when no ad is loaded; when one is already loaded the
                // button is enabled directly instead.
                if (this.rewardVideoAd.IsLoaded() == false)
                {
                    if(texto) {
                        texto.text = "anuncio cargando! "+permitirCargarVideo;
                    }
                    string dispositivosTest = "TEST_DEVICE_ID" ;

                    this.rewardVideoAd.LoadAd(new AdRequest.Builder().AddTestDevice(dispositivosTest).Build(), "ca-app-pub-0000000000000000/0000000000");
                }
                else
                {
                    btnMostrar.interactable = true;
                    textoColor(Color.white);
                    continuarVideoVida();
                    // One second later the label is forced white again if its colour differs, even
                    // when id is not 1.
                    Invoke("confirmarWhiteColor",1);
                }
        }
    }

    void confirmarWhiteColor() {
        if(txtBoton!= null && txtBoton.color != Color.white) {
            txtBoton.color = Color.white;
        } 
    }

    /// <summary>
    /// Showing resets veces to 0; with no ad ready the button is disabled rather than left active.
    /// </summary>
    public void mostrarVideos() {
        if (this.rewardVideoAd.IsLoaded())
        {
            this.rewardVideoAd.Show();
            veces = 0;
        }
        else
        {
            if(texto) {
                texto.text ="tipo, tu anuncio no se ha cargado aun";
            }
            btnMostrar.interactable = false;
            textoColor(Color.black);
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        if(texto) {
            texto.text = "video cargado, listo para reproducir" + sender.ToString() +" - "+args.ToString();
           
        }
        btnMostrar.interactable = true;
        textoColor(Color.white);
        continuarVideoVida();
       
    }

    /// <summary>
    /// Retries straight away through cargarVideos, so loading repeats until a load succeeds or
    /// permitirCargarVideo is off.
    /// </summary>
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {        
        btnMostrar.interactable = false;
        textoColor(Color.black);
        if(texto) {
            texto.text = "intenta cargar de nuevo";
        }
        cargarVideos();
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        btnMostrar.interactable = false;
        textoColor(Color.black);
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        btnMostrar.interactable = false;
        textoColor(Color.black);
    }

    /// <summary>
    /// Case 1 resets idContinuar after reviving, so a later reward adds a life instead; values
    /// other than 0 and 1 grant nothing.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        switch(idContinuar) {
            case 0:
                healthBar.healthB.aumentarVidas();
            break;
            case 1:
                victoryOrLoose.VictoryOrLoose.revivirPersonaje();
                idContinuar = 0; // reiniciamos al valor inicial por defecto
            break;
        }

        btnMostrar.interactable = false;
        textoColor(Color.black);
    }

    /// <summary>
    /// Closing the ad starts loading the next one so the button can come back once that ad is
    /// ready.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        btnMostrar.interactable = false;
        textoColor(Color.black);

        cargarVideos();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        btnMostrar.interactable = false;
        textoColor(Color.black);
        // DontRequireReceiver means no error is raised if no component on this object handles the
        // message.
        SendMessage("OnVideoLeftApplication", SendMessageOptions.DontRequireReceiver);
        if(texto) {
            texto.text = "test de cancelacion";
        }
    }

}
