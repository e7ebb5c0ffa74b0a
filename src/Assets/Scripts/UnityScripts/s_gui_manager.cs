/*
 * Runs an immediate-mode GUI whose screens are switched on and off by a set of bool flags:
 * welcome, e-mail entry, help, retry, almost, target indicator and banner. Start scales every
 * inspector Rect from a reference resolution to the real screen and picks a font by screen width.
 * OnGUI draws each screen whose flag is set and flips flags on button presses. Update shifts the
 * e-mail form while the on-screen keyboard shows and opens the shop page when the banner is
 * tapped. MailchimpPost submits the typed address and switches to the almost or retry screen;
 * static flags on s_dragon_control carry state to the dragon.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class s_gui_manager : MonoBehaviour
{
	public GameObject PlacePlayPrefab;
	private GameObject PlacePlay;

	public Transform cubeapideleta;

	public GUISkin skinz;
	
	
	// OK, FONTS! Fonts Please!
	public Font font320;
    public Font font480;
    public Font font640;
    public Font font768;
    public Font font1024;
    public Font font1536;
	
	/// <summary>
	/// Button captions; the matching ...BOX strings below are the texts of the boxes drawn above
	/// those buttons.
	/// </summary>
	public string startText;
	public string demoText;
	public string submitText;
	public string almostText;
	public string goVideoText;
	
	public string startTextBOX;
	public string demoTextBOX;
	public string submitTextBOX;
	public string retryTextBOX;
	public string almostTextBOX;
	public string helpTextBOX;
	public string shopText;
	public string shopTextBOX;
	
	/// <summary>
	/// Screen size in pixels, read once in Start and used for scaling and for flipping touch y.
	/// </summary>
	public float w;
	public float h;
	
	/// <summary>
	/// Reference resolution in which all Rects are authored; e.g. widthRef 480 on a 960-wide screen
	/// gives rapportow 2, so a rect x of 100 becomes 200.
	/// </summary>
	public float widthRef; 
    public float heightRef;
	
	public float rapportow;
	public float rapportoh;
	
	
	public string emailz;
	
	
	//CROSSLANGUAGE STUFF
    public GUIText crossLanguageEmail;
    public Transform crossLanguageEmailTrasform;
    public Transform crossButton;
	
	
	
	// Logo_rect
	public Rect logoRECT;
	public Rect iconsRect;
	
	public Texture logoTEXTURE;
	public Texture icons;
	
	public Texture banner;
	
	public Rect startTitle;
	public Rect startButton;
	
	public Rect demoTitle;
	public Rect demoButton;
	
	public Rect submitTitle;
	/// <summary>
	/// Scaled y of the title, saved in Start so SpostaGUIgiu can restore it after the keyboard
	/// pushed the form up.
	/// </summary>
	float submitTitleyMEMO;
	public Rect submitButton;
	float submitButtonyMEMO;
	
	public Rect goVideoButton;
	
	public Rect field;
	float fieldyMEMO;
	
	public Rect helpButton;
	
	public Rect retryTitle;
	public Rect retryButton;
	
	public Rect almostTitle;
	public Rect almostButton;
	
	public Rect spiaTitle;
	
	public Rect helpTitle;
	
	public Rect shopTitle;
	
	public Rect bannerRECT;
	
	
	
	public Rect shopButton;
	
	public Color verde;
	public Color rosso;
	
	
	public AudioClip blip;
	// renderer che attivano e disattivano la grafica
	public Renderer spiaRendererDemo;
	public Renderer spiaRendererTShirt;
	public Renderer dragonMesh;
	// variabili per il controllo della View
	GUIStyle stileSmall;
	GUIStyle stileMedium;
	GUIStyle stileBig;
	
	Font fontAdatto;

	bool controlloCliccato;

	public iPhoneKeyboard tastiera; 

	public Rect retto;

	/// <summary>
	/// Screen flags; several can be true at once, and OnGUI draws each enabled screen in turn in
	/// the same frame.
	/// </summary>
	bool guiWELCOME;
	bool guiEMAIL;
	bool guiHELP;
	bool guiBUTTON_HELP;

	bool guiALMOST;
	bool guiRETRY;
	
	
	bool guiSPIA;
	bool guiBANNER;
	
	
	
		
	/// <summary>
	/// Becomes true one second after TimerSpegni starts, hiding the TARGET OK label; reset to false
	/// when the dragon mesh is hidden.
	/// </summary>
	bool spegni;
	/// <summary>
	/// Remembers whether the welcome or the help screen was showing, so SpostaGUIgiu restores the
	/// right one.
	/// </summary>
	bool sonoInWelcome;
	
	
	/// <summary>
	/// Stops the blip from replaying every frame; PlaySound sets it and the POINT TARGET branch
	/// clears it.
	/// </summary>
	bool stopPlay;
	
	/// <summary>
	/// Set four seconds after the demo target is seen (BannerStart); it is one of the conditions
	/// for showing the banner.
	/// </summary>
	bool trackDemo;
	
	
	bool restaSu; // se e' true GUI banner si apre visto che siamo nel welcome e start e demo sono stati premuti
	/// <summary>
	/// Time until which the banner stays up; Update keeps pushing it five seconds ahead while the
	/// banner conditions hold.
	/// </summary>
	float finoAQuandoRestaSu;
	
	/// <summary>
	/// Edge detector for keyboard visibility, so SpostaGUIsu and SpostaGUIgiu each run once per
	/// show or hide.
	/// </summary>
	bool tastieraUSCITA; // USATO PER SPOSTARE ICONA DRAGON


	Vector2 tocco;
	
	
	public virtual void Start ()
	{
		
			sonoInWelcome = true;
		
			// ########################################################## risoluzioni ##########################################
			
			
			w = Screen.width;// le dimensioni della schemra ( risoluzione iphone);
			h = Screen.height;
			
			
			rapportow = w/widthRef; // per riportare il tutto a 480 / 0.75 ratio;
			rapportoh = h/heightRef;
			
		
			// Later checks overwrite earlier ones, so the last true test wins; e.g. width 800
			// passes 480, 640 and 768 but not 1024, giving font768.
			if(Screen.width < 480) fontAdatto = font320;
			
			if(Screen.width == 480 || Screen.width > 480) fontAdatto = font480;
			
			if(Screen.width == 640 || Screen.width > 640)fontAdatto = font640;
			
			if(Screen.width == 768 || Screen.width > 768)fontAdatto = font768;
			
			if(Screen.width == 1024 || Screen.width > 1024)fontAdatto = font1024;
			
			if(Screen.width == 1500 || Screen.width > 1500 ) fontAdatto = font1536;
			
	
			
			
			// start
			startButton.x = startButton.x * rapportow;
			startButton.y = startButton.y * rapportoh;
			startButton.width = startButton.width * rapportow;
			startButton.height = startButton.height * rapportoh;
			
			// demo
			demoButton.x = demoButton.x * rapportow;
			demoButton.y = demoButton.y * rapportoh;
			demoButton.width = demoButton.width * rapportow;
			demoButton.height = demoButton.height * rapportoh;
			
			// submit
			submitButton.x = submitButton.x * rapportow;
			submitButton.y = submitButton.y * rapportoh;
		
			// Saved after y is scaled but before width and height, so it is in screen pixels.
			submitButtonyMEMO = submitButton.y;
			
			submitButton.width = submitButton.width * rapportow;
			submitButton.height = submitButton.height * rapportoh;

			
			
			
			// field 
			field.x = field.x * rapportow;
			field.y = field.y * rapportoh;
			
			fieldyMEMO = field.y;
			
			field.width = field.width * rapportow;
			field.height = field.height * rapportoh;
			
			
			// help
			helpButton.width = helpButton.width * rapportow;
			helpButton.height = helpButton.height * rapportoh;
		
			
			// The help button is anchored bottom-right with a 2 px margin; its inspector x and y
			// are ignored, and its size must be scaled first.
			helpButton.x = w - helpButton.width - 2;
			helpButton.y = h - helpButton.height - 2;
			
			// retry
			retryButton.x = retryButton.x * rapportow;
			retryButton.y = retryButton.y * rapportoh;
			retryButton.width = retryButton.width * rapportow;
			retryButton.height = retryButton.height * rapportoh;
			
			
			
			
			
			
			// ----------------------------------------WELCOME--------------------------------------
			
				startTitle.x = startTitle.x * rapportow;
				startTitle.y = startTitle.y * rapportoh;
				startTitle.width = startTitle.width * rapportow;
				startTitle.height = startTitle.height * rapportoh;
				
	
				demoTitle.x = demoTitle.x * rapportow;
				demoTitle.y = demoTitle.y * rapportoh;
				demoTitle.width = demoTitle.width * rapportow;
				demoTitle.height = demoTitle.height * rapportoh;
				
			
			   logoRECT.x = logoRECT.x  * rapportow;
				logoRECT.y = logoRECT.y  * rapportoh;
				logoRECT.width = logoRECT.width * rapportow;
				logoRECT.height = logoRECT.height * rapportoh;
				
				
				
				
				// -------------------------------------SUBMIT--------------------------------
			
				submitTitle.x = submitTitle.x * rapportow;
				submitTitle.y = submitTitle.y * rapportoh;
				
				submitTitleyMEMO = submitTitle.y;
				
				submitTitle.width = submitTitle.width * rapportow;
				submitTitle.height = submitTitle.height * rapportoh;
				
				
				
				// ------------------------------------RETRY------------------------------------
				
				retryTitle.x = retryTitle.x * rapportow;
				retryTitle.y = retryTitle.y * rapportoh;
				retryTitle.width = retryTitle.width * rapportow;
				retryTitle.height = retryTitle.height * rapportoh;
				
				
				
				// ----------------------------------SPIA---------------------------
				
				spiaTitle.x = spiaTitle.x * rapportow;
				spiaTitle.y = spiaTitle.y * rapportoh;
				spiaTitle.width = spiaTitle.width * rapportow;
				spiaTitle.height = spiaTitle.height * rapportoh;
				
				
				// --------------------------------- HELP -------------------------------
				
				helpTitle.x = helpTitle.x * rapportow;
				helpTitle.y = helpTitle.y * rapportoh;
				helpTitle.width = helpTitle.width * rapportow;
				helpTitle.height = helpTitle.height * rapportoh;
				
				
				
				// ------------------------------- SHOP ----------------------------
				
				shopTitle.x = shopTitle.x * rapportow;
				shopTitle.y = shopTitle.y * rapportoh;
				shopTitle.width = shopTitle.width * rapportow;
				shopTitle.height = shopTitle.height * rapportoh;
				
				
				// ------------------------------ ALMOST ---------------------------
				
				almostTitle.x = almostTitle.x * rapportow;
				almostTitle.y = almostTitle.y * rapportoh;
				almostTitle.width = almostTitle.width * rapportow;
				almostTitle.height = almostTitle.height * rapportoh;
				
				
				shopButton.x = shopButton.x * rapportow;
				shopButton.y = shopButton.y * rapportoh;
				shopButton.width = shopButton.width * rapportow;
				shopButton.height = shopButton.height * rapportoh;
				
				
				// ----- almost
				
				
				almostButton.x = almostButton.x * rapportow;
				almostButton.y = almostButton.y * rapportoh;
				almostButton.width = almostButton.width * rapportow;
				almostButton.height = almostButton.height * rapportoh;
				
				
				
				// ----------------------help----------------------------------------
				iconsRect.x = iconsRect.x * rapportow;
				iconsRect.y = iconsRect.y * rapportoh;
				iconsRect.width = iconsRect.width * rapportow;
				iconsRect.height = iconsRect.height * rapportoh;
				
				
				goVideoButton.x = goVideoButton.x * rapportow;
				goVideoButton.y = goVideoButton.y * rapportoh;
				goVideoButton.width = goVideoButton.width * rapportow;
				goVideoButton.height = goVideoButton.height * rapportoh;
				
				
				// banner
				
				bannerRECT.width = bannerRECT.width * rapportow;
				// Height follows the scaled width at a fixed 4.9:1 ratio; e.g. width 490 gives
				// height 100.
				bannerRECT.height = bannerRECT.width / 4.9f;
				
				bannerRECT.x = 0;
				// Places the banner just above the help button, so helpButton must already be
				// scaled here.
				bannerRECT.y = Screen.height - bannerRECT.height - helpButton.height - 4;
			
				

				
				// ENTRIAMO IN GAME?
				
				
				guiWELCOME = true;
				guiEMAIL = true;
				guiHELP = false;
			
				guiRETRY = false;
				
				
				
				guiSPIA = false;
	}
	
	// appena apre si va in welcome
	
	
	public virtual void Update ()
	{
		// Escape is also the Android back key, so back quits the app.
		if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
		
		// copia indirizzo email in gui cross language
		crossLanguageEmail.text = emailz;
		
		// Keyboard just appeared: move the form up once.
		if(iPhoneKeyboard.visible == true && tastieraUSCITA == false)
		{
			SpostaGUIsu();
			tastieraUSCITA = true;
		}
		if(iPhoneKeyboard.visible == false && tastieraUSCITA == true)
		{
			tastieraUSCITA = false;
			SpostaGUIgiu();
		}

		// restaSu stays true until the deadline passes, which keeps the banner up after its
		// triggering conditions end.
		if(Time.time < finoAQuandoRestaSu) {restaSu = true; Debug.Log(Time.time);}
		else  restaSu = false ;
		

		// && binds tighter than ||, so this reads (banner, trackDemo, T-shirt hidden, no help) or
		// (restaSu and no help); OnGUI draws the banner under the same test.
		if( (guiBANNER  == true && trackDemo == true && spiaRendererTShirt.enabled == false && guiHELP == false)  || restaSu == true && guiHELP == false ) 
		{
			// Only the first condition refreshes the deadline, so the banner lingers five seconds
			// after it stops holding.
			if(guiBANNER  == true && trackDemo == true && spiaRendererTShirt.enabled == false) finoAQuandoRestaSu = Time.time + 5; 
			
			// cliccando sul banner 
			for(int i = 0; i <Input.touchCount; i++)
			{
				if(Input.GetTouch(i).phase == TouchPhase.Began)
				{
					tocco = Input.GetTouch(i).position;
					
					// Touch y counts from the bottom while GUI rects count from the top, hence h -
					// tocco.y.
					if( (tocco.x > bannerRECT.x && tocco.x < (bannerRECT.x + bannerRECT.width) && 
						(h -tocco.y) > bannerRECT.y && (h -tocco.y) < (bannerRECT.y + bannerRECT.height)))
						
					{
						Application.OpenURL("http://www.dragon-app.example/dragon/shop.html");
						
					}
				}
				
			}
		}
		
		
		
	}
	
	
	
	
	
	
	public virtual void OnGUI ()
	{
		
		
		// Fonts are reassigned to the skin's styles every frame before anything is drawn.
		GUI.skin = skinz;
		
			GUI.skin.box.font = fontAdatto; // OK! FONTS
			skinz.textField.font = fontAdatto;
			skinz.label.font = fontAdatto;
			GUI.skin.button.font = fontAdatto;
		
		if(guiEMAIL == true)
		{
			// Text input is capped at 140 characters.
			emailz = GUI.TextField(field, emailz, 140);
		}
		
		
		if(guiWELCOME == true)
		{
			
			sonoInWelcome = true;
			
			
			GUI.DrawTexture(logoRECT, logoTEXTURE, ScaleMode.ScaleToFit, true, 1f);

			GUI.Box(startTitle, startTextBOX);
			GUI.Box(demoTitle, demoTextBOX);
			
			
			
			// Start and demo buttons both call GameOn, with identical effect.
			if(GUI.Button(startButton, startText)) 
			{
				GameOn();
			}
			
			if(GUI.Button(demoButton, demoText))
			{
				GameOn();
			}
		}
		
		
		if(guiBUTTON_HELP)
		{
			
			if(guiHELP ==  false)
			{
				// While help is closed the corner button says HELP; opening help hides the target
				// indicator and shows the e-mail form.
				if(GUI.Button(helpButton, "HELP"))
				{
					guiHELP = true;
					guiSPIA = false;
					guiEMAIL = true;
				}
			}
			
			else
			{
				if(GUI.Button(helpButton, "BACK"))
				{
				// BACK returns to welcome, hides this button, re-arms the banner and clears
				// trackDemo so the four-second delay starts again.
				guiHELP = false;
				guiEMAIL = false;
				guiWELCOME = true;
				guiBUTTON_HELP = false;
				guiBANNER = true;
				trackDemo = false;
				
				
				
				}
			}
		}
	
		
		
		if(guiRETRY == true)
		{
			GUI.Box(retryTitle, retryTextBOX);
			// Retry resubmits the same address, since emailz is kept after a failed post.
			if(GUI.Button(retryButton, "RETRY"))
			{
				guiRETRY = false;
				guiSPIA = false;
				
				StartCoroutine(MailchimpPost());
			}
			// This BACK button shares helpButton's rect.
			if(GUI.Button(helpButton, "BACK"))
				{
					guiWELCOME = true;
					guiALMOST = false;
					guiRETRY = false;
					guiSPIA = false;
					guiEMAIL = true;
				}
		}
		if(guiALMOST == true)
		{
			
			GUI.Box(almostTitle, almostTextBOX);
			
			if(GUI.Button(helpButton, "BACK"))
			{
					guiWELCOME = true;
					guiALMOST = false;
			}
			
			if(GUI.Button(almostButton, almostText))
			{
				
				
					guiWELCOME = true;
					guiALMOST = false;
			}
		}
		
		
		
		
		
		
		if(guiSPIA == true)
		{
			// The TARGET OK branch runs only while crossButton's z scale is exactly 1.
			if(crossButton.localScale.z == 1)
			{
				// Starts a BannerStart coroutine each frame while the demo indicator shows and
				// trackDemo is still false.
				if(spiaRendererDemo.enabled == true && trackDemo == false) StartCoroutine(BannerStart());
				
				// Shows TARGET OK in green and plays the blip once, until TimerSpegni sets spegni
				// after one second.
				if(spegni == false)
				{
					StartCoroutine(TimerSpegni());
					
					if(stopPlay == false)
					{
					  
						PlaySound();
					}
					// Changing the shared skin's label color also affects every later label using
					// that skin.
					skinz.label.normal.textColor = verde;
					
					GUI.Label(spiaTitle, "  TARGET OK! ");
				}
			
				
				
				
			}
			
			
			
			// With the dragon hidden, show POINT TARGET in red and reset spegni, stopPlay and
			// trackDemo so the next detection repeats label, sound and banner delay.
			if(dragonMesh.enabled == false)
			{
				skinz.label.normal.textColor = rosso;
				
				GUI.Label(spiaTitle, "POINT TARGET");
				spegni = false;
				stopPlay = false;
				trackDemo = false;
			}
			
		}
		
		
		if(guiHELP == true)
		{
			
			sonoInWelcome = false;
			
			
			GUI.Box(helpTitle, helpTextBOX);
			GUI.Box(shopTitle, shopTextBOX);
			
			

			
			
			// The last argument is the image aspect used for ScaleToFit.
			GUI.DrawTexture(iconsRect, icons, ScaleMode.ScaleToFit, true, 3.5f);
			
			
			
			if(GUI.Button(goVideoButton, goVideoText))
			{
				Application.OpenURL("http://www.dragon-app.example/dragon/video.html");
			}
			
			if(GUI.Button(shopButton, shopText))
			{
				Application.OpenURL("http://www.dragon-app.example/dragon/shop.html");
			}
		}
		
		if(guiEMAIL == true)
		{
			GUI.Box(submitTitle, submitTextBOX);
			
			if(GUI.Button(submitButton, submitText))
			{
				

				// Submission only starts while crossLanguageEmailTrasform sits at x exactly 1.
				if(crossLanguageEmailTrasform.position.x == 1) StartCoroutine(MailchimpPost());
			}
		}
		
		
		// banner
		if( (guiBANNER  == true && trackDemo == true && spiaRendererTShirt.enabled == false && guiHELP == false)  || restaSu == true && guiHELP == false ) 
		{
		  // Drawn with a 4.92 aspect, close to the 4.9 used for the rect height.
		  GUI.DrawTexture(bannerRECT, banner, ScaleMode.ScaleToFit, true, 4.92f);
		}
		
		
		
		
	}
	
	
	public IEnumerator MailchimpPost()
    {
      // Posts the address as form field MERGE0 together with user and list ids to the subscription
      // endpoint.
      string zurl = "http://newsletter.example/subscribe/post";
        var form = new WWWForm();
			
			form.AddField("u", "YOUR_MAILCHIMP_USER_ID");
			form.AddField("id", "YOUR_MAILCHIMP_LIST_ID");
			form.AddField("MERGE0", emailz);


		var www = new WWW(zurl, form);
        // Suspends the coroutine until the request finishes.
        yield return www;

        // Success: show the almost screen and clear the address; failure: show the retry screen
        // and keep the address.
        if(www.error == null)
        {
			Debug.Log("tuuttoo OK");
						
						
						guiWELCOME = false;
						guiEMAIL = false;
						guiALMOST = true;
				
						guiHELP = false;
						guiBUTTON_HELP = false;
						
						
						// svuota la stringa
						emailz = string.Empty;
						
        }
        else
        {
			Debug.Log("WWW Error: " + www.error);
			
			
			
			guiRETRY = true;
			
			guiWELCOME = false;
			guiEMAIL = false;
			guiHELP = false;
			guiBUTTON_HELP = false;
			
			
        }

    }
	
	
	// sposto la gui in alto il tastiero e' uscito
	
	public void SpostaGUIsu()
	{
		guiWELCOME = false;
		
		guiHELP = false;
		guiBUTTON_HELP = false;
		
		
		// Moves the form to y = 60 while keeping the saved offsets; e.g. saved title 300 and
		// button 360 put the button at 120.
		submitTitle.y = 60;
		submitButton.y = 60 +  submitButtonyMEMO - submitTitleyMEMO;
		field.y = 60 +  fieldyMEMO - submitTitleyMEMO;
		
			// Static flag read by s_dragon_control while the keyboard is up.
			s_dragon_control.tastieraSu = true;
	}
	
	public void SpostaGUIgiu()
	{
		s_dragon_control.tastieraSu = false;
		
		 // Restores whichever screen SpostaGUIsu hid, based on sonoInWelcome.
		 if(sonoInWelcome == true) guiWELCOME = true;
		 
		 else 
		 {
			 guiHELP = true;
			 guiBUTTON_HELP = true;
		 }
	
		// Restores the y values saved in Start.
		field.y = fieldyMEMO;
		submitTitle.y = submitTitleyMEMO;
		submitButton.y = submitButtonyMEMO ;
	}
	
	public void GameOn()
	{
		guiWELCOME = false;
		guiEMAIL = false;
		guiBUTTON_HELP = true;
		guiSPIA = true;
		guiBANNER = true;
		
		s_dragon_control.gameOn = true; // attiva il drago per l'animation e poi lo spegne
	}
	
	public IEnumerator TimerSpegni()
	{
		// One second before the TARGET OK label is hidden.
		yield return new WaitForSeconds(1f);
		
		spegni = true;
	}
	
	
	public IEnumerator BannerStart()
	{
		yield return new WaitForSeconds(4f);
		trackDemo = true;
	}
	
	public void PlaySound()
	{
		// Replaces the clip on this object's AudioSource, then sets stopPlay so the blip is not
		// restarted.
		audio.clip = blip;
	        audio.Play();
	
	
		stopPlay = true;
	}
}
