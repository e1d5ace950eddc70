/*
 * Drives the screen-level UI of the business game: moving between business screens, the info
 * panel, purchase panels, sound settings and number formatting. Globals.pantallaActual is the
 * shared state. Arrow buttons, keys and the map change it, then cambiarUI, escribirTituloPantalla
 * and, for arrow moves, the moverCamara coroutine follow it. Every frame, Update also runs
 * panelesComprarNegocios, which shows a business's purchase panel only while its screen is current
 * and it is unbought. The comprar methods charge Globals.dinero, start that business's controller
 * and set its bought flag. representarNumero is a static helper that turns large floats into
 * abbreviated text such as "2.5 M.".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Utils : MonoBehaviour {
    public Text txtTituloPantalla;
    public GameObject panelInfo;

    public GameObject uiHotel;
    public GameObject uiPiscina;
    public GameObject uiHuerta;
    public GameObject uiIndie;
    public GameObject uiOro;
    public GameObject uiMusic;
    public GameObject uiFinal;
    public GameObject uiRopa;

    public GameObject upgradesHotel;
    public GameObject upgradesPiscina;
    public GameObject upgradesHuerta;
    public GameObject upgradesIndie;
    public GameObject upgradesOro;
    public GameObject upgradesMusic;
    public GameObject upgradesRopa;

    public GameObject panelComprarPiscina;
    public GameObject controllerPiscina;

    public GameObject panelComprarHuerta;
    public GameObject controllerHuerta;

    public GameObject panelComprarIndie;
    public GameObject controllerIndie;

    public GameObject panelComprarOro;
    public GameObject controllerOro;

    public GameObject panelComprarMusic;
    public GameObject controllerMusic;

    public GameObject panelComprarRopa;
    public GameObject controllerRopa;

    public GameObject pantallaMapa;

    public GameObject newVersionScreen;
    public Text txtNewVersion;

    public Button leftScreen;
    public Button rightScreen;

    public GameObject Hotel;

    public GameObject panelSound;

    public Toggle toggleSndCash;
    public Toggle toggleSndSplash;
    public Toggle toggleSndMiners;
    public Toggle toggleSndGame;
    public Toggle toggleSndPop;
    public Toggle toggleSndAchievs;
    public Button btnToggleAllSound;
    /// <summary>
    /// Tracks whether all six sound flags are on. comprobarSonidos keeps it in step with Globals.
    /// </summary>
    public bool allSndActive = false;

    /// <summary>
    /// Limits arrow navigation to indices 0 through nScreens-1. With 5, screen 4 is the last
    /// reachable by arrows, while irApantalla can jump to any index.
    /// </summary>
    public int nScreens = 5;

	// Use this for initialization
	void Start () {
        // The hotel UI is made active at start. The other UIs are switched on later by cambiarUI.
        uiHotel.SetActive(true);

        // Shows the version screen only once per device. The PlayerPrefs key is written and saved
        // right away, so later launches skip it even if the game closes abruptly.
        if(PlayerPrefs.HasKey("version1ScreenShown") == false)
        {
            txtNewVersion.text = Globals.versionString;

            newVersionScreen.SetActive(true);
            PlayerPrefs.SetInt("version1ScreenShown", 1);
            PlayerPrefs.Save();
        }

	}

	// Update is called once per frame
	void Update () {
        panelesComprarNegocios();

        // Keys go through the same interactable check as the buttons. While moverCamara is
        // scrolling, both buttons are disabled, so key presses are ignored until the scroll ends.
        if (Input.GetKeyDown(KeyCode.LeftArrow) == true || Input.GetKeyDown(KeyCode.A) == true)
        {
            if (leftScreen.interactable == true)
            {
                cambiarPantalla(false);
            }
        }
        if (Input.GetKeyDown(KeyCode.RightArrow) == true || Input.GetKeyDown(KeyCode.D) == true)
        {
            if (rightScreen.interactable == true)
            {
                cambiarPantalla(true);
            }
        }
        if (Input.GetKeyDown(KeyCode.Tab) == true)
        {
            abrirMapa();
        }
    }

    /// <summary>
    /// At either edge the index stays put, but the pop-up, UI and title are still refreshed.
    /// moverCamara then just snaps the camera, because the previous and current screens are equal.
    /// </summary>
    public void cambiarPantalla(bool siguiente)
    {
        // The old index is needed so moverCamara knows which direction to scroll.
        int prevScreen = Globals.pantallaActual;
        if(siguiente == true && Globals.pantallaActual < (nScreens-1))
        {
            Globals.pantallaActual ++;
            
        }else if(siguiente == false && Globals.pantallaActual > 0)
        {
            Globals.pantallaActual --;
            
        }
        GameControllerHotel.game.popUp.desactivarPopUp();
        cambiarUI();
        escribirTituloPantalla();
        // Scrolls the camera toward the new screen's position over several frames. The UI and
        // title switch immediately, before the camera arrives.
        StartCoroutine(moverCamara(prevScreen, Globals.pantallaActual));
    }

    public void irApantalla(int pantalla)
    {
        // A scroll still running from the arrows would carry the camera on to its own target.
        StopAllCoroutines();
        // The stopped coroutine never reaches its own re-enable step, so the buttons are
        // re-enabled here.
        leftScreen.interactable = true;
        rightScreen.interactable = true;
        // Jumps straight to the stored camera position instead of scrolling. The pantalla index
        // must be valid for Globals.posicionesCamara.
        Camera.main.transform.position = Globals.posicionesCamara[pantalla];
        Globals.pantallaActual = pantalla;
        cambiarUI();
        escribirTituloPantalla();
        pantallaMapa.SetActive(false);
        GameControllerHotel.game.popUp.desactivarPopUp();
    }

    /// <summary>
    /// Rebuilds the info text only while the panel is visible, so calling it at other times does
    /// nothing. Screens 6 and 7 have no case and leave the previous text in place.
    /// </summary>
    public void actualizarTexto()
    {
        if (panelInfo.activeInHierarchy == true)
        {
            switch (Globals.pantallaActual)
            {
                case 0:
                    panelInfo.GetComponentInChildren<Text>().text = "A guest arrives every "+Globals.intervaloClientesHotel+" seconds.\n"+
                        "\nGuests stay "+Globals.tiempoClienteHabitacion+" seconds in their rooms.\n" +
                        "\nThe price of renting a room is $"+representarNumero(Globals.precioAlquilarHabitacion)+"\n"+
                        "\nBy now, we have won $"+representarNumero(Globals.dineroGanadoHotel)+" with the hotel.";
                    break;
                case 1:
                    panelInfo.GetComponentInChildren<Text>().text = "A swimmer arrives every " + Globals.intervaloClientesPiscina + " seconds.\n"+
                        "\nSwimmers swim for "+ Globals.tiempoClientePista + " seconds.\n" +
                        "\nThe price of using the swimming pool is $" + representarNumero(Globals.precioOcuparPista) + "\n"+
                        "\n"+nPersonasPista()+" can use the same track at the same time.\n" +
                        "\nBy now, we have won $"+representarNumero(Globals.dineroGanadoPiscina)+" with the swimming pool.";
                    break;
                case 2:
                    panelInfo.GetComponentInChildren<Text>().text = "The price of buying a sector is $"+representarNumero(Globals.precioComprarHuerta) + "\n" +
                        "\nThe price of planting a sector is $"+representarNumero(Globals.precioPlantarHuerta)+"\n"+
                        "\nA sector needs "+Globals.tiempoCrecimientoHuerta + " seconds to grow.\n"+
                        "\nYou win $"+representarNumero(Globals.beneficiosHuerta)+" when you gather a grown plant.\n"+
                        "\nBy now, we have won $" + representarNumero(Globals.dineroGanadoHuerta) + " with the orchard."+
                        "\n\nAutoFarm every "+Globals.intervaloAutofarm+" seconds.";
                    // The not-enabled note is appended after the full text has been built, so it
                    // follows the AutoFarm interval.
                    if(Globals.autoFarm == false)
                    {
                        panelInfo.GetComponentInChildren<Text>().text = panelInfo.GetComponentInChildren<Text>().text+" (Not enabled yet)";
                    }
                    break;
                case 3:
                    panelInfo.GetComponentInChildren<Text>().text = "You have " + Globals.programadores + " programmers working.\n" +
                        "\nProgrammers speed is "+Globals.velocidadProgramadores+".\n"+
                        "\nYou win "+Globals.beneficiosJuego+" dollars with each game.\n"+
                        "\nBy now, we have won $"+ representarNumero(Globals.dineroGanadoIndie)+" with the company.";
                    break;
                case 4:
                    panelInfo.GetComponentInChildren<Text>().text = "You win "+representarNumero(Globals.oroClick)+" gold per click.\n" +
                        "\nA miner extracts "+representarNumero(Globals.oroMinero)+" gold every "+Globals.intervaloMinero+" seconds.\n"+
                        "\nBy now, we have won $"+ representarNumero(Globals.dineroGanadoMina)+" with the gold mine.";
                    break;
                case 5:
                    panelInfo.GetComponentInChildren<Text>().text = "You win $"+representarNumero(Globals.beneficiosDisco) + " with each sold record.\n" +
                        "\nSingers speed is "+Globals.velocidadCantante +"\n"+
                        "\nBy now, we have won $"+ representarNumero(Globals.dineroGanadoEstudioMusical)+" with the music studio.";
                    break;
            }
        }
    }

    /// <summary>
    /// Activates the panel first, because actualizarTexto skips its work while the panel is
    /// inactive.
    /// </summary>
    public void mostrarPanelInfo()
    {
        panelInfo.SetActive(true);
        actualizarTexto();
    }

    /// <summary>
    /// Starts from one swimmer and adds one for each enabled extra position. For example, with only
    /// position 1 enabled it returns "2 people", and with none it returns "1 person".
    /// </summary>
    private string nPersonasPista()
    {
        int i = 1;
        if (Globals.habilitadaPos1 == true)
        {
            i += 1;
        }
        if (Globals.habilitadaPos2 == true)
        {
            i += 1;
        }
        if(i == 1)
        {
            return "1 person";
        }else
        {
            return i + " people";

        }
    }

    /// <summary>
    /// Hides every business UI and every upgrade panel, then shows the UI for the current screen
    /// only. Upgrade panels stay hidden until something else reopens them. An index outside 0 to 7
    /// leaves every UI hidden.
    /// </summary>
    private void cambiarUI()
    {
        upgradesHotel.SetActive(false);
        upgradesPiscina.SetActive(false);
        upgradesHuerta.SetActive(false);
        upgradesIndie.SetActive(false);
        upgradesOro.SetActive(false);
        upgradesMusic.SetActive(false);
        upgradesRopa.SetActive(false);

        uiHotel.SetActive(false);
        uiPiscina.SetActive(false);
        uiHuerta.SetActive(false);
        uiIndie.SetActive(false);
        uiOro.SetActive(false);
        uiMusic.SetActive(false);
        uiFinal.SetActive(false);
        uiRopa.SetActive(false);

        switch (Globals.pantallaActual)
        {
            case 0:
                uiHotel.SetActive(true);
                break;
            case 1:
                uiPiscina.SetActive(true);
                break;
            case 2:
                uiHuerta.SetActive(true);
                break;
            case 3:
                uiIndie.SetActive(true);
                break;
            case 4:
                uiOro.SetActive(true);
                break;
            case 5:
                uiMusic.SetActive(true);
                break;
            case 6:
                uiRopa.SetActive(true);
                break;
            case 7:
                uiFinal.SetActive(true);
                break;
        }
    }

    public void ocultarPanelInfo()
    {
        panelInfo.SetActive(false);
    }

    /// <summary>
    /// Screen 7 has no branch, so the title from the previous screen stays.
    /// </summary>
    private void escribirTituloPantalla()
    {
        if(Globals.pantallaActual == 0)
        {
            txtTituloPantalla.text = "HOTEL";
        }
        else if (Globals.pantallaActual == 1)
        {
            txtTituloPantalla.text = "SWIMMING POOL";
        }
        else if (Globals.pantallaActual == 2)
        {
            txtTituloPantalla.text = "ORCHARD";
        }
        else if (Globals.pantallaActual == 3)
        {
            txtTituloPantalla.text = "INDIE GAMES COMPANY";
        }
        else if (Globals.pantallaActual == 4)
        {
            txtTituloPantalla.text = "GOLD MINE";
        }
        else if (Globals.pantallaActual == 5)
        {
            txtTituloPantalla.text = "MUSIC STUDIO";
        }
        else if (Globals.pantallaActual == 6)
        {
            txtTituloPantalla.text = "CLOTHS FACTORY";
        }
    }

    /// <summary>
    /// Runs every frame from Update. For each business, the else-if condition is the exact negation
    /// of the if condition, so every panel is either shown or hidden on each call.
    /// </summary>
    private void panelesComprarNegocios()
    {
        //Panel inicio piscina
        if (Globals.pantallaActual == 1 && Globals.compradaPiscina == false)
        {
            panelComprarPiscina.SetActive(true);
        }
        else if (Globals.compradaPiscina == true || Globals.pantallaActual != 1)
        {
            panelComprarPiscina.SetActive(false);
        }

        //Panel inicio huerta
        if (Globals.pantallaActual == 2 && Globals.compradaHuerta == false)
        {
            panelComprarHuerta.SetActive(true);
        }
        else if (Globals.compradaHuerta == true || Globals.pantallaActual != 2)
        {
            panelComprarHuerta.SetActive(false);
        }

        //Panel inicio indie
        if (Globals.pantallaActual == 3 && Globals.compradaIndieGame == false)
        {
            panelComprarIndie.SetActive(true);
        }
        else if (Globals.compradaIndieGame == true || Globals.pantallaActual != 3)
        {
            panelComprarIndie.SetActive(false);
        }

        //Panel inicio oro
        if (Globals.pantallaActual == 4 && Globals.compradoOro == false)
        {
            panelComprarOro.SetActive(true);
        }
        else if (Globals.compradoOro == true || Globals.pantallaActual != 4)
        {
            panelComprarOro.SetActive(false);
        }

        //Panel inicio music
        if (Globals.pantallaActual == 5 && Globals.compradaMusic == false)
        {
            panelComprarMusic.SetActive(true);
        }
        else if (Globals.compradaMusic == true || Globals.pantallaActual != 5)
        {
            panelComprarMusic.SetActive(false);
        }

        //Panel inicio ropa
        if (Globals.pantallaActual == 6 && Globals.compradaRopa == false)
        {
            panelComprarRopa.SetActive(true);
        }
        else if (Globals.compradaRopa == true || Globals.pantallaActual != 6)
        {
            panelComprarRopa.SetActive(false);
        }

        //Panel Final
        if (Globals.pantallaActual == 7)
        {
            panelComprarPiscina.SetActive(false);
            panelComprarHuerta.SetActive(false);
            panelComprarIndie.SetActive(false);
            panelComprarOro.SetActive(false);
            panelComprarMusic.SetActive(false);
            panelComprarPiscina.SetActive(false);
        }
    }

    /// <summary>
    /// Does nothing when money is short. Otherwise the controller is initialised before the bought
    /// flag is set and the price is deducted.
    /// </summary>
    public void comprarPiscina()
    {
        if(Globals.dinero >= Globals.precioPiscina)
        {
            controllerPiscina.GetComponent<GameControllerPiscina>().inicializar();
            Globals.compradaPiscina = true;
            Globals.dinero -= Globals.precioPiscina;
        }
    }

    public void comprarHuerta()
    {
        if (Globals.dinero >= Globals.precioHuerta)
        {
            controllerHuerta.GetComponent<GameControllerHuerta>().iniciar();
            Globals.compradaHuerta = true;
            Globals.dinero -= Globals.precioHuerta;
            // Shows the orchard tutorial bubble only if that tutorial step is not yet marked done.
            if (GameControllerHotel.game.tuto.tut2 == false)
            {
                GameControllerHotel.game.tuto.aparecerBocadillo("2_0");
            }
        }
    }

    public void comprarIndie()
    {
        if (Globals.dinero >= Globals.precioIndieCompany)
        {
            controllerIndie.GetComponent<GameControllerIndie>().inicializar();
            Globals.compradaIndieGame = true;
            Globals.dinero -= Globals.precioIndieCompany;
        }
    }

    public void comprarMina()
    {
        if (Globals.dinero >= Globals.precioOro)
        {
            controllerOro.GetComponent<GameControllerOro>().inicializar();
            Globals.compradoOro = true;
            Globals.dinero -= Globals.precioOro;
            // The mine purchase also opens the next tutorial bubble, unless that step is already
            // marked done.
            if(GameControllerHotel.game.tuto.tut3 == false)
            {
                GameControllerHotel.game.tuto.aparecerBocadillo("3_0");
            }
        }
    }

    public void comprarMusic()
    {
        if (Globals.dinero >= Globals.precioMusic)
        {
            controllerMusic.GetComponent<GameControllerMusic>().inicializar();
            Globals.compradaMusic = true;
            Globals.dinero -= Globals.precioMusic;
        }
    }

    public void comprarRopa()
    {
        if (Globals.dinero >= Globals.precioRopa)
        {
            controllerRopa.GetComponent<GameControllerRopa>().inicializar();
            Globals.compradaRopa = true;
            Globals.dinero -= Globals.precioRopa;
        }
    }

    /// <summary>
    /// Disables both arrow buttons for the whole scroll, then moves the camera along x at 20 units
    /// per second using frame time. The loop stops once x passes the target. The final assignment
    /// snaps to the exact stored position, which also corrects the overshoot of the last step. For
    /// example, at 60 frames per second each step is about 0.33 units.
    /// </summary>
    IEnumerator moverCamara(int previousScreen, int currentScreen)
    {
        leftScreen.interactable = false;
        rightScreen.interactable = false;
        // Only x changes during the scroll. y and z keep the values the camera had when the scroll
        // began.
        Vector3 pos = Camera.main.transform.position;
        if(previousScreen < currentScreen)
        {
            while (Camera.main.transform.position.x < Globals.posicionesCamara[currentScreen].x)
            {
                pos.x += 20*Time.deltaTime;
                Camera.main.transform.position = pos;
                yield return null;
            }
        }else if(previousScreen > currentScreen)
        {
            while (Camera.main.transform.position.x > Globals.posicionesCamara[currentScreen].x)
            {
                pos.x -= 20 * Time.deltaTime;
                Camera.main.transform.position = pos;
                yield return null;
            }
        }
        Camera.main.transform.position = Globals.posicionesCamara[currentScreen];
        leftScreen.interactable = true;
        rightScreen.interactable = true;
    }

    /// <summary>
    /// Starts or stops the hotel's music AudioSource depending on whether it is currently playing.
    /// </summary>
    public void toggleMusic()
    {
        if (Hotel.GetComponent<AudioSource>().isPlaying == true)
        {
            Hotel.GetComponent<AudioSource>().Stop();
        }
        else
        {
            Hotel.GetComponent<AudioSource>().Play();
        }
    }

    public void toggleSound()
    {
        if (panelSound.activeSelf == true)
        {
            panelSound.SetActive(false);
        }
        else
        {
            panelSound.SetActive(true);
        }
    }

    /// <summary>
    /// Flips all six sound flags and toggles to the opposite of allSndActive. Afterwards,
    /// comprobarSonidos recomputes allSndActive and the label from the flags, so the final state
    /// comes from Globals rather than from the branch taken.
    /// </summary>
    public void toggleAllSound()
    {
        if(allSndActive == true)
        {
            Globals.soundCashRegister = false;
            Globals.soundSplash = false;
            Globals.soundMiners = false;
            Globals.soundGame = false;
            Globals.soundPop = false;
            Globals.soundAchievs = false;

            btnToggleAllSound.GetComponentInChildren<Text>().text = "Active All";

            toggleSndCash.isOn = false;
            toggleSndSplash.isOn = false;
            toggleSndMiners.isOn = false;
            toggleSndPop.isOn = false;
            toggleSndGame.isOn = false;
            toggleSndAchievs.isOn = false;

            allSndActive = false;
        }
        else
        {
            Globals.soundCashRegister = true;
            Globals.soundSplash = true;
            Globals.soundMiners = true;
            Globals.soundGame = true;
            Globals.soundPop = true;
            Globals.soundAchievs = true;

            btnToggleAllSound.GetComponentInChildren<Text>().text = "Mute All";

            toggleSndCash.isOn = true;
            toggleSndSplash.isOn = true;
            toggleSndMiners.isOn = true;
            toggleSndPop.isOn = true;
            toggleSndGame.isOn = true;
            toggleSndAchievs.isOn = true;

            allSndActive = true;
        }
        comprobarSonidos();
    }

    /// <summary>
    /// Each single-sound handler copies its toggle into Globals, then re-checks whether all sounds
    /// are now on, so the all-sounds button label stays correct.
    /// </summary>
    public void toggleSndCashRegister()
    {
        Globals.soundCashRegister = toggleSndCash.isOn;
        comprobarSonidos();
    }

    public void toggleSndPoolSplash()
    {
        Globals.soundSplash = toggleSndSplash.isOn;
        comprobarSonidos();
    }

    public void toggleSndMinersPick()
    {
        Globals.soundMiners = toggleSndMiners.isOn;
        comprobarSonidos();
    }

    public void toggleSndGameCreated()
    {
        Globals.soundGame = toggleSndGame.isOn;
        comprobarSonidos();
    }

    public void toggleSndPopUp()
    {
        Globals.soundPop = toggleSndPop.isOn;
        comprobarSonidos();
    }

    public void toggleSndAchievements()
    {
        Globals.soundAchievs = toggleSndAchievs.isOn;
        comprobarSonidos();
    }

    /// <summary>
    /// Derives allSndActive and the button label from the six flags.
    /// </summary>
    void comprobarSonidos()
    {
        // Assumes all sounds are on. If any one of the six is off, it falls back to "Active All".
        allSndActive = true;
        btnToggleAllSound.GetComponentInChildren<Text>().text = "Mute All";
        if(Globals.soundCashRegister == false || Globals.soundSplash == false || Globals.soundMiners == false ||
            Globals.soundGame == false || Globals.soundPop == false || Globals.soundAchievs == false)
        {
            allSndActive = false;
            btnToggleAllSound.GetComponentInChildren<Text>().text = "Active All";
        }

    }

    /// <summary>
    /// The same method opens and closes the map. The Tab key in Update calls it too.
    /// </summary>
    public void abrirMapa()
    {
        if (pantallaMapa.activeSelf == true)
        {
            pantallaMapa.SetActive(false);
        }
        else
        {
            pantallaMapa.SetActive(true);
        }
    }

    /// <summary>
    /// Numbers below one million are shown in full with thousands separators, for example 1234.5
    /// becomes "1,234.5". Larger values are divided by the matching power of a thousand and
    /// suffixed, for example 2500000 becomes "2.5 M." and 3.2e9 becomes "3.2 B.". Anything from
    /// 1e33 upward is printed with every digit and separators.
    /// </summary>
    public static string representarNumero(float n)
    {
        if(n < 1000000)
        {
            // Negative values take this branch before the small-value check, so they use the
            // separator pattern instead of F2.
            if (n < 0)
            {
                return n.ToString("#,#.##");
            }
            // The custom "#" pattern has no mandatory digits, so values below 0.99 use F2 to show
            // fixed decimals, for example 0.5 becomes "0.50".
            if(n < 0.99f)
            {
                return n.ToString("F2");
            }else
            {
                return n.ToString("#,#.##");
            }
        }else if(n < 1000000000f)
        {
            return (n / 1000000).ToString("#,#.##") + " M.";
        }else if(n < 1000000000000f)
        {
            return (n / 1000000000).ToString("#,#.##") + " B.";
        }else if(n < 1000000000000000f)
        {
            return (n / 1000000000000).ToString("#,#.##") + " T.";
        }else if (n < 1000000000000000000f)
        {
            return (n / 1000000000000000).ToString("#,#.##") + " Qua.";
        }
        else if(n < 1000000000000000000000f)
        {
            return (n / 1000000000000000000).ToString("#,#.##") + " Qui.";
        }
        else if (n < 1000000000000000000000000f)
        {
            // From here on, the divisors are float literals. The thresholds are also floats, so
            // values near a boundary are compared with float precision.
            return (n / 1000000000000000000000f).ToString("#,#.##") + " Six.";
        }
        else if (n < 1000000000000000000000000000f)
        {
            return (n / 1000000000000000000000000f).ToString("#,#.##") + " Sep.";
        }
        else if (n < 1000000000000000000000000000000f)
        {
            return (n / 1000000000000000000000000000f).ToString("#,#.##") + " Oct.";
        }
        else if (n < 1000000000000000000000000000000000f)
        {
            return (n / 1000000000000000000000000000000f).ToString("#,#.##") + " Non.";
        }
        else
            return n.ToString("#,#");
        
    }
}
