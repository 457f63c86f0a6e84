/*
 * Runs the title screen. On start it shows itself only on the first arrival, sets the toggle
 * sprites from the stored sound and music settings, and wires the sound, music, start and garage
 * buttons. It then places each widget relative to the background width kept by the panel base
 * class and tweens the widgets in. Start and garage clicks tween this panel out and bring in the
 * task or garage panel; the garage click also turns on the excavator model chosen by
 * NGUI_Garage.m_currentExcavator. ShowTween and HideTween schedule the per-widget Play methods by
 * name and switch button input and the shared game state.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Security.Cryptography;



public class NGUI_CoverPanel : UI_PanelSingleton<NGUI_CoverPanel>
{

	public GameObject m_logo;
	public GameObject m_sound;
	public GameObject m_music;
	public GameObject m_startBtn;
	public GameObject m_startBackground;
	public GameObject m_garageBtn;
    public GameObject m_btnsMgr;
    public GameObject m_excavatorMiddle0;
    public GameObject m_excavatorSmall0;
    public GameObject m_excavatorBig;

    /// <summary>
    /// Excavator models in fixed order middle, small, big, so index 0, 1 and 2 match NGUI_Garage's
    /// selection index and its description sprites.
    /// </summary>
    public ArrayList m_arrExcavator=new ArrayList();

    public GameObject bt_Rate;
    public GameObject bt_Social;
    void Awake()
    {
        base.Awake();
        // Filled in Awake so the list exists before Start or any click reaches ShowExcavator.
        SetExcavator();

    }

	// Use this for initialization
	void Start ()
	{
        base.Start();
        bool firstLogin = NGUI_PanelManager.m_isFirstLogin;
        if (NGUI_PanelManager.m_isFirstLogin)
        {
            Show();
            NGUI_PanelManager.m_isFirstLogin = false;
        }
        else
        {
            Hide();
        }

        // The sprites show the stored settings before any click toggles them.
        SetMusicSprite();
		SetSoundSprite ();
		
		UIEventListener.Get (m_sound).onClick += SoundBtnClick;
		UIEventListener.Get (m_music).onClick += MusicBtnClick;
		UIEventListener.Get (m_startBtn).onClick += StartBtnClick;
		UIEventListener.Get (m_garageBtn).onClick += GarageBtnClick;
		
		// Tween endpoints are set here, before ShowTween below, so the first tweens start and end
		// at the computed places.
		SetStartBackgroundPos ();
		SetStartPos ();
		SetLogoPos ();
		SetGaragePos ();
        SetSoundBtnPos();
        SetMusicBtnPos();
       
        ShowTween();
        SetSocialBtnPos();
        SetRateBtnPos();

        // 播放背景音乐
        MonoSingleton<NGUI_Sound>.instance.PlayMusic();

        GUILog guiLog = MonoSingleton<GUILog>.instance;

        AndroidHandle ndhd = AndroidHandle.instance;

        AndroidPay pay =   MonoSingleton<AndroidPay>.instance;
        GooglePay gp = MonoSingleton<GooglePay>.instance;
        YijiePay yp = MonoSingleton<YijiePay>.instance;

        Pay pays = MonoSingleton<Pay>.instance;

        // From here on, tampering detected by any ObscuredInt is reported to
        // EncryptPref.OnIntCheatingDetected.
        ObscuredInt.onCheatingDetected = EncryptPref.OnIntCheatingDetected;

        // The flag as it was before it was cleared above, so the first arrival keeps the cover's
        // state.
        if (!firstLogin)
        {
            // This must come after ShowTween, which sets the state to Cover; otherwise a returning
            // player would be left in Cover state while this panel is hidden.
            NGUI_GameState.m_gameState = NGUI_EGameState.Task;
        }
      

    }

    public void SetExcavator()
    {
        m_arrExcavator.Add(m_excavatorMiddle0);
        m_arrExcavator.Add(m_excavatorSmall0);
        m_arrExcavator.Add(m_excavatorBig);
    }

	public void SetLogoPos()
	{

		// Starts the logo 500 units left of the background's left edge; with a width of 1000 the
		// tween begins at x = -500 - 500 = -1000.
		m_logo.GetComponent<TweenPosition> ().from.x =
				-MonoSingleton<NGUI_CoverPanel>.instance.m_backgroundWidth / 2 - 500;
	}

	public void PlayLogoTween()
	{
		// tween
		m_logo.GetComponent<UIPlayTween>().Play(true);
	}

	public void PlayLogoTweenBack()
	{
		// tween
		m_logo.GetComponent<UIPlayTween>().Play(false);
	}

	public void PlaySoundTween()
	{
		// tween
		m_sound.GetComponent<UIPlayTween>().Play(true);
	}

	public void PlaySoundTweenBack()
	{
		// tween
		m_sound.GetComponent<UIPlayTween>().Play(false);
	}
	
	public void PlayMusicTween()
	{
		// tween
		m_music.GetComponent<UIPlayTween>().Play(true);
	}
	
	public void PlayMusicTweenBack()
	{
		// tween
		m_music.GetComponent<UIPlayTween>().Play(false);
	}
	
	
	public void PlayStartTween()
	{
		// tween
		m_startBtn.GetComponent<UIButton> ().tweenTarget.GetComponent<UIPlayTween>().Play(true);
	}
	
	public void PlayStartTweenBack()
	{
		// tween
		m_startBtn.GetComponent<UIButton> ().tweenTarget.GetComponent<UIPlayTween>().Play(false);
	}
	
	public void PlayStartBackgroundTween()
	{

		m_startBackground.GetComponent<UIPlayTween>().Play(true);
	}
	
	public void PlayStartBackgroundTweenBack()
	{

		m_startBackground.GetComponent<UIPlayTween>().Play(false);
	}

	
	public void PlayGarageBtnTween()
	{
		m_garageBtn.GetComponent<UIButton> ().tweenTarget.GetComponent<UIPlayTween>().Play(true);
	}
	
	public void PlayGarageBtnTweenBack()
	{
		m_garageBtn.GetComponent<UIButton> ().tweenTarget.GetComponent<UIPlayTween>().Play(false);
	}

	public void SetStartPos()
	{
		// Centres the start button on the start background, which sits flush with the right edge:
		// a width of 1000 and a sprite 300 wide give 500 - 150 = 350.
		m_startBtn.transform.localPosition = new Vector3(
				MonoSingleton<NGUI_CoverPanel>.instance.m_backgroundWidth / 2 
					- m_startBackground.GetComponent<UISprite> ().width / 2f,
				-188, 
				0);

	}
	

	
	public void SetGaragePos()
	{
		// Same x as the start button, 100 units lower.
		m_garageBtn.transform.localPosition = new Vector3(
				MonoSingleton<NGUI_CoverPanel>.instance.m_backgroundWidth / 2 
					- m_startBackground.GetComponent<UISprite> ().width / 2f,
					-288, 
				0);

	}
	
	public void SetStartBackgroundPos()
	{
		// from.x and to.x are equal, so the tween keeps x fixed at this right-edge position.
		m_startBackground.GetComponent<TweenPosition>().from.x = 
							MonoSingleton<NGUI_CoverPanel>.instance.m_backgroundWidth / 2 
							- m_startBackground.GetComponent<UISprite> ().width / 2f;
		m_startBackground.GetComponent<TweenPosition>().to.x = 
							MonoSingleton<NGUI_CoverPanel>.instance.m_backgroundWidth / 2 
							- m_startBackground.GetComponent<UISprite> ().width / 2f;
	}



	
	public void SetSoundBtnPos()
	{		
		// Left edge plus half the sound sprite plus a 10-unit margin: a width of 1000 and an
		// 80-wide sprite give -500 + 40 + 10 = -450, for both endpoints.
		m_sound.GetComponent<TweenPosition>().from.x = 
			-MonoSingleton<NGUI_CoverPanel>.instance.m_backgroundWidth / 2 
				+ m_sound.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width/2f
				+10;
		m_sound.GetComponent<TweenPosition>().to.x = 
			-MonoSingleton<NGUI_CoverPanel>.instance.m_backgroundWidth / 2 
				+ m_sound.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width/2f
				+ 10;
	}

	
	public void SetMusicBtnPos()
	{		
		// Placed after the sound button with a 10-unit gap. With both sprites 80 wide, x = -500 +
		// 40 + 80 + 20 = -360, so music spans -400 to -320 and sound spans -490 to -410.
		m_music.GetComponent<TweenPosition>().from.x = 
			-MonoSingleton<NGUI_CoverPanel>.instance.m_backgroundWidth / 2 
				+ m_music.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width/2f
				+ m_sound.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width
				+20;
		m_music.GetComponent<TweenPosition>().to.x = 
			-MonoSingleton<NGUI_CoverPanel>.instance.m_backgroundWidth / 2 
				+ m_music.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width/2f
					+ m_sound.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width
					+ 20;
	}


    public void SetSocialBtnPos()
    {
        Vector3 socialVec = bt_Social.transform.localPosition;
        // Only x changes; y keeps its scene value. Social sits 20 units right of the rate button:
        // with both 80 wide, x = -500 + 40 + 80 + 40 = -340. It reads the rate button's width, not
        // its position, so the order of these two calls doesn't matter.
        socialVec.x = -MonoSingleton<NGUI_CoverPanel>.instance.m_backgroundWidth / 2
                    + bt_Social.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width / 2f
                    + bt_Rate.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width+40;

        bt_Social.transform.localPosition = socialVec;

    }
    public void SetRateBtnPos()
    {
        Vector3 rateVec = bt_Rate.transform.localPosition;
        // Rate sits 20 units in from the left edge: -500 + 40 + 20 = -440 for an 80-wide sprite.
        rateVec.x = -MonoSingleton<NGUI_CoverPanel>.instance.m_backgroundWidth / 2
                    + bt_Rate.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width / 2f+20;

        bt_Rate.transform.localPosition = rateVec;
    }

	public void GarageBtnClick(GameObject obj)
	{
		MonoSingleton<NGUI_Sound>.instance.PlaySound (SoundEnum.Button);
		
		// Show keeps the cover active so that HideTween's reverse tweens can play while the
		// incoming panel tweens in.
		MonoSingleton<NGUI_CoverPanel>.instance.Show ();
		MonoSingleton<NGUI_CoverPanel>.instance.HideTween ();

		MonoSingleton<NGUI_Garage>.instance.Show ();
		MonoSingleton<NGUI_Garage>.instance.ShowTween ();

        MonoSingleton<NGUI_Prestige>.instance.Hide();

        ShowExcavator();
    }

	
	public void ShowExcavator()
	{
        for (int i = 0; i < m_arrExcavator.Count; i++)
        {
            // One model stays active when the index is 0 to 2; any other index hides all three.
            if (i == MonoSingleton<NGUI_Garage>.instance.m_currentExcavator)
           {
             ((GameObject)m_arrExcavator[i]).SetActive(true);
            }
            else
            {
             ((GameObject)m_arrExcavator[i]).SetActive(false);
            }
        }

	}
	
	public void HideExcavator()
	{
        for (int i = 0; i < m_arrExcavator.Count; i++)
        {
            ((GameObject)m_arrExcavator[i]).SetActive(false);
        }
	}


	public void StartBtnClick(GameObject obj)
	{
		MonoSingleton<NGUI_Sound>.instance.PlaySound (SoundEnum.Button);
		
		MonoSingleton<NGUI_CoverPanel>.instance.Show ();
        MonoSingleton<NGUI_CoverPanel>.instance.HideTween();
		
		MonoSingleton<NGUI_Task>.instance.Show ();
        MonoSingleton<NGUI_Task>.instance.ShowTween();

        MonoSingleton<NGUI_Prestige>.instance.Hide();
	}


	public void SetMusicSprite()
	{
        if (!MusicSound.GetMusicSetting())
		{
	        NGUITools.SetUIImageButtonSprite (m_music, "Cover-MusicOff");

		}
		else
		{
	        NGUITools.SetUIImageButtonSprite (m_music, "Cover-MusicOn");
		}
	}
	
	public void SetSoundSprite()
	{
        if (!MusicSound.GetSoundSetting())
		{
	        NGUITools.SetUIImageButtonSprite (m_sound, "Cover-SoundOff");
		}
		else
		{
	        NGUITools.SetUIImageButtonSprite (m_sound, "Cover-SoundOn");
		}
	}
	
	public void SoundBtnClick(GameObject obj)
	{
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);

        // Flips the stored setting, then redraws the sprite from it.
        MusicSound.ChangeSound(!MusicSound.GetSoundSetting());

		SetSoundSprite ();
	}
	
	public void MusicBtnClick(GameObject obj)
	{
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);

        MusicSound.ChangeMusic(!MusicSound.GetMusicSetting());

        // PlayMusic runs after the new setting has been stored.
        MonoSingleton<NGUI_Sound>.instance.PlayMusic();
		SetMusicSprite ();
	}


    /// <summary>
    /// The CN branch changes nothing and leaves the scene's sprites. EN swaps the logo and button
    /// sprites, and MakePixelPerfect resizes the logo to its new sprite.
    /// </summary>
    public override void InitEN()
    {
        if (GameConfig.m_gameLanguage == GameLanguage.CN)
        {
        }
        else if (GameConfig.m_gameLanguage == GameLanguage.EN)
        {


            m_logo.GetComponent<UISprite>().spriteName = "Cover-LogoEN";
            m_logo.GetComponent<UISprite>().MakePixelPerfect();

            NGUITools.SetUIImageButtonSprite(m_startBtn, "Cover-StartEN");
            NGUITools.SetUIImageButtonSprite(m_garageBtn, "GarageEN");
            m_garageBtn.transform.localScale = new Vector3(1, 1, 1);
           


        }
    }

    public override void ShowTween()
    {
        // Buttons and game state are set before any tween starts. Invoke finds methods by name, so
        // renaming a Play method breaks these calls without a compile error. The start and garage
        // buttons follow 0.3 s after the rest.
        NGUITools.EnableButtons(MonoSingleton<NGUI_CoverPanel>.instance.gameObject, true);
        NGUI_GameState.m_gameState = NGUI_EGameState.Cover;
        Invoke("PlayLogoTween", 0.0f);
        Invoke("PlayGarageBtnTween", 0.3f);
        Invoke("PlayStartTween", 0.3f);
        Invoke("PlaySoundTween", 0.0f);
        Invoke("PlayMusicTween", 0.0f);
        Invoke("PlayStartBackgroundTween", 0.0f);
    }

    public override void HideTween()
    {
        // Buttons are disabled first so that clicks during the exit tweens are ignored; the game
        // state is left for the incoming panel to set.
        NGUITools.EnableButtons(MonoSingleton<NGUI_CoverPanel>.instance.gameObject, false);
        Invoke("PlayLogoTweenBack", 0.0f);
        Invoke("PlayStartTweenBack", 0.0f);
        Invoke("PlayGarageBtnTweenBack", 0.0f);
        Invoke("PlaySoundTweenBack", 0.0f);
        Invoke("PlayMusicTweenBack", 0.0f);
        Invoke("PlayStartBackgroundTweenBack", 0.0f);
    }
    
    	void Update()
	{
	}

	
}
