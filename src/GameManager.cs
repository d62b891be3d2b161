using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Drives the screen flow: start screen, reset-level screen that waits for the first tap, in-game
/// screen, then the score screen. Sound, music, rating answer and hi score are kept in PlayerPrefs.
/// </summary>
public class GameManager : MonoBehaviour
{
    private const string m_uiPrefabPath = "Prefabs/UI/";
    
    #region Const Variables
    private Camera m_camera;
    #endregion
    
    #region Static Variables
    
    public delegate void FirstTapAction(bool isTapDown);
    public static event FirstTapAction OnFirstTap;
    
    public delegate void TapAction(bool isTapDown);
    public static event TapAction OnTap;
    
    public delegate void TapUIAction(bool isTapDown);
    public static event TapUIAction OnTapUI;
    
    public enum RateGameAnswer
    {
        RATE,
        LATER,
        NO_THANKS
    }
    
    private static bool m_isSoundEnabled = true;
    public static bool isSoundEnabled
    {
        get { return m_isSoundEnabled; }
    }
    
    private static bool	m_isPaused;
    public static bool	isPaused	{ get { return m_isPaused; } }
    
    /// <summary>
    /// 0 means not rated yet or "later", 1 means rated and -1 means declined. Only -1 shows the
    /// GetMoreColors popup.
    /// </summary>
    private static int m_hasRatedApp;
    public static int hasRatedApp   { get { return m_hasRatedApp; } }
    
    private static bool m_gameStarted;
    private static bool m_levelStarted;
    
    private static GameObject m_rateUI;
    /// <summary>
    /// Set when RateGame runs before Start has loaded the rate UI. Start checks it and shows the
    /// prompt then.
    /// </summary>
    private static bool m_rateOnStart;
    
    private static GameObject m_getMoreColorsUI;
    #endregion
    
    #region Member Variables
    private GameObject m_startUI;
    private GameObject m_resetLevelUI;
    private GameObject m_inGameUI;
    private GameObject m_pauseUI;
    private GameObject m_scoreUI;
    
    private SpriteNumber m_inGameScoreText;
    
    private GameObject m_newScoreUI;
    private GameObject m_bronzeMedalUI;
    private GameObject m_silverMedalscoreUI;
    private GameObject m_goldMedalscoreUI;
    
    private SpriteNumber m_scoreText;
    private SpriteNumber m_hiScoreText;
    
    private GameObject m_currentLevel;
    
    private int m_gamesPlayedThisSession;
    
    private float m_currentGameOverSoundDelay;
    
    private bool m_canDisplayScore;
    private float m_currentDisplayScoreDelay;
    public float m_displayScoreDelay;
    
    public AudioClip m_buttonUpAudio;
    public AudioClip m_levelResetAudio;
    public AudioClip m_levelOverAudio;
    public AudioClip m_newHiScoreAudio;
    public AudioClip m_medalAchievedAudio;
    
    public GameObject m_levelPrefab;

    private string m_bannerAdUnitId = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
    #endregion
    
	private GameObject LoadPrefab( string prefabName )
	{
        // An empty name returns null without loading anything. Otherwise the name is appended to
        // the UI folder path, e.g. "StartUI" loads "Prefabs/UI/StartUI".
        if( prefabName.Length > 0 )
        {
		    return (GameObject)Instantiate( Resources.Load( m_uiPrefabPath + prefabName , typeof( GameObject ) ) );
        }
		return null;
	}

	// tasks:
	// read soundEnabled and musicEnabled bools from playerprefs
	// start music if musicEnabled is true
	// read whether user has rated app from PlayerPrefs
	void Awake()
	{
        // Both settings default to 1, so a fresh install has sound and music on. Any nonzero
        // stored value counts as enabled.
        m_isSoundEnabled = ( PlayerPrefs.GetInt( "SoundEnabled" , 1 ) != 0 );

        bool musicEnabled = ( PlayerPrefs.GetInt( "MusicEnabled" , 1 ) != 0 );
        if( musicEnabled )
		{
			audio.Play();
		}

		// No default is given, so a missing key reads as 0, meaning not rated yet.
		m_hasRatedApp = PlayerPrefs.GetInt( "HasRatedApp" );
	}

	// tasks:
	// sets application framerate to 60 fps
	// initialize ui screens that are being used throughout the app
	// initialize object references to ui elements
	// initialize ads
	// initialize flurry analytics
	void Start()
	{
        Application.targetFrameRate = 60;

        // cache camera
        m_camera = Camera.main;
        
        // French systems load prefab variants with the "_FR" suffix, e.g. "StartUI_FR". InGameUI
        // has no variant and keeps its base name in every language.
        string startUIName = "StartUI";
        string resetLevelUIName = "ResetLevelUI";
        string inGameUIName = "InGameUI";
        string pauseUIName = "PauseUI";
        string scoreUIName = "ScoreUI";
        string rateUIName = "RateUI";
        
		// Determine which language should be used for ui elements
        switch(Application.systemLanguage)
        {
			case SystemLanguage.French:
                startUIName += "_FR";
                resetLevelUIName += "_FR";
                pauseUIName += "_FR";
                scoreUIName += "_FR";
                rateUIName += "_FR";
				break;
				
			default:
				break;
		}
		
		// instantiate ui elements from loaded prefabs
		m_startUI = LoadPrefab( startUIName );
		m_resetLevelUI = LoadPrefab( resetLevelUIName );
		m_inGameUI = LoadPrefab( inGameUIName );
		m_pauseUI = LoadPrefab( pauseUIName );
		m_scoreUI = LoadPrefab( scoreUIName );
		m_rateUI = LoadPrefab( rateUIName );
		
		// initialize reference for inGameScoreText
		// disabled game objects are included by GetComponents
		m_inGameScoreText = m_inGameUI.GetComponentsInChildren<SpriteNumber>( true )[0];
		
		// seek ui prefabs and assign game objects to their corresponding member variable
		// initialize references for hiScore score elements
		// disabled game objects are included by GetComponents
		foreach( Transform child in m_scoreUI.transform.FindChild( "Score" ) )
        {
            // Children are matched by exact name. If a prefab child is renamed, its field stays
            // null and later SetActive calls on it throw.
            if( child.name.CompareTo( "NewScore" ) == 0 )
            {
				m_newScoreUI = child.gameObject;
            }
			else if( child.name.CompareTo( "MedalBronze" ) == 0 )
            {
				m_bronzeMedalUI = child.gameObject;
            }
			else if( child.name.CompareTo( "MedalSilver" ) == 0 )
            {
				m_silverMedalscoreUI = child.gameObject;
            }
			else if( child.name.CompareTo( "MedalGold" ) == 0 )
            {
				m_goldMedalscoreUI = child.gameObject;
            }
        }
		
		// The score labels are found by component rather than by direct child, so they may sit at
		// any depth, active or not.
		SpriteNumber[] spriteNumbers = m_scoreUI.GetComponentsInChildren<SpriteNumber>( true );
		foreach( SpriteNumber spriteNumber in spriteNumbers )
        {
            if( spriteNumber.name.CompareTo( "HiScore" ) == 0 )
            {
                m_hiScoreText = spriteNumber;
            }
			else if( spriteNumber.name.CompareTo( "Score" ) == 0 )
            {
                m_scoreText = spriteNumber;
            }
        }
		
		m_getMoreColorsUI = m_startUI.transform.FindChild( "GetMoreColors" ).gameObject;
		// The GetMoreColors popup appears only for players who answered "no thanks" to rating.
		if( m_hasRatedApp == -1 )
		{
			m_getMoreColorsUI.SetActive( true );
		}
		else
		{
			m_getMoreColorsUI.SetActive( false );
		}
		
		m_startUI.SetActive( true );

		// create Ad
		MoPubAndroid.createBanner( m_bannerAdUnitId , MoPubAdPlacement.BottomCenter );
		
		FlurryAgent.Instance.StartSession( "YOUR_FLURRY_API_KEY" );
		
		// A rating request made before this point was deferred until m_rateUI existed; it runs
		// now.
		if( m_rateOnStart )
		{
			RateGame();
		}
	}
	
	// tasks:
	// destroy banner ad
	// close flurry session
	void OnDestroy()
	{
		MoPubAndroid.destroyBanner();
		
		FlurryAgent.Instance.EndSession();
	}
	
	// tasks:
	// recognizes inputs by touch or tap (which are converted the same way)
	// ignore input when paused
	// raycast is used to recongnize UI inputs
	// update in-game logic
	void Update()
	{
		// ignore input if paused
		if( m_isPaused )
		{
			return;
		}

        // check for touch down or mouse button down
        if( ( Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began ) || 
            Input.GetMouseButtonDown(0) )
        {
            // convert touch from screen to world location
            RaycastHit2D hit = Physics2D.Raycast( m_camera.ScreenToWorldPoint( Input.mousePosition ) , Vector2.zero );
            // A zero direction makes the raycast test only the point under the tap. Colliders
            // tagged "UI" receive the tap, and anything else counts as gameplay input.
            if( hit.collider != null && hit.collider.tag.CompareTo( "UI" ) == 0 )
            {
                // notify clicked ui object that it was touched
                if( OnTapUI != null )
				{
					OnTapUI( true );
				}
            }
            else if( m_gameStarted )
            {
                // The level starts only if something listens to OnFirstTap. With no subscriber the
                // reset-level screen stays up, and the game is not counted.
                if( !m_levelStarted )
                 {
                     // notify first tap if level has not been started
                     if( OnFirstTap != null )
                     {
                         OnFirstTap( true );
                         
                         m_gamesPlayedThisSession++;
                         
                         m_levelStarted = true;
                         
                         m_resetLevelUI.SetActive( false );
                         
                         m_inGameUI.SetActive( true );
                     }
                 }
                 else 
                 {
                     // notify player is tapping
                     if( OnTap != null )
                     {
                         OnTap( true );
                     }
                 }
            }
        }

		// while game has started
		if( m_gameStarted )
		{
			// count down to play game over sound
			if( m_currentGameOverSoundDelay > 0f )
            {
                // Time.deltaTime is scaled, so with Time.timeScale at 0 both countdowns freeze
                // until the game resumes.
                m_currentGameOverSoundDelay -= Time.deltaTime;
                if( m_currentGameOverSoundDelay <= 0f )
                {
                    // Clamping to 0 stops this branch from running again, so the game-over sound
                    // plays once per hit.
                    m_currentGameOverSoundDelay = 0f;
                    
					if( m_isSoundEnabled )
					{
						audio.PlayOneShot( m_levelOverAudio );
					}
                }
            }
			
			// count down to display score
			if( m_currentDisplayScoreDelay > 0f )
			{
				m_currentDisplayScoreDelay -= Time.deltaTime;
				
				if( m_currentDisplayScoreDelay <= 0f )
				{
					// The score screen needs both the delay to expire and OnInGround to have
					// fired. Either order works.
					if( m_canDisplayScore )
					{
						m_currentDisplayScoreDelay = 0f;
						
						// set score to 0
						m_inGameScoreText.m_number = 0;
						
						// hide ui elements
						m_inGameUI.SetActive( false );
						m_pauseUI.SetActive( false );
						
						// show score ui
						m_scoreUI.SetActive( true );
						
						// show medal if on of medal scores is reached,
						// notify player
						if( MonsterBehaviour.m_score >= 50 )
						{
							// Only the highest medal reached is shown: 50+ gold, 25+ silver, 10+
							// bronze. A score of 30 shows silver only.
							m_goldMedalscoreUI.SetActive( true );
							
							if( m_isSoundEnabled )
							{
								audio.PlayOneShot( m_medalAchievedAudio );
							}
						} 
						else if( MonsterBehaviour.m_score >= 25 )
						{
							m_silverMedalscoreUI.SetActive( true );
							
							if( m_isSoundEnabled )
							{
								audio.PlayOneShot( m_medalAchievedAudio );
							}
						}
						else if( MonsterBehaviour.m_score >= 10 )
						{
							m_bronzeMedalUI.SetActive( true );
							
							if( m_isSoundEnabled )
							{
								audio.PlayOneShot( m_medalAchievedAudio );
							}
						}
						
						// load hi score
						int hiScore = PlayerPrefs.GetInt( "HiScore" );
						
						// show new score if you achieved a higher score,
						// save new hiscore
						// notify player
						if( MonsterBehaviour.m_score > hiScore )
						{
							// The comparison is strict, so tying the hi score shows no "new" badge
							// and plays no sound.
							m_newScoreUI.SetActive( true );
							
							hiScore = MonsterBehaviour.m_score;
							
							PlayerPrefs.SetInt( "HiScore" , hiScore );
							PlayerPrefs.Save();
							
							if( m_isSoundEnabled )
							{
								audio.PlayOneShot( m_newHiScoreAudio );
							}
						}
						
						// if player is connected to a google play account,
						// submit hi score to leaderboard
						if( SocialGamingPlugin.isSocialGamingConnected( SocialGamingPlatformID.GOOGLE_PLAY ) )
						{
							// Submits the stored best, not this game's score. A weaker game
							// resubmits the old best.
							SocialGamingPlugin.SubmitScore( SocialGamingPlatformID.GOOGLE_PLAY , "leaderboard_best_score" , hiScore );
						}
						
						// log score to Flurry on Score this game event
						Dictionary<string, string> flurryParams = new Dictionary<string, string>();
						flurryParams.Add( "Score" , MonsterBehaviour.m_score.ToString() );
						FlurryAgent.Instance.LogEvent( "Score this game" , flurryParams );
						
						// show scores
						m_scoreText.m_number = MonsterBehaviour.m_score;
						m_hiScoreText.m_number = hiScore;
						
						// if player has not rated the app yet,
						// if this is player's 6th or later game in this session,
						// if player's hiscore is 3 or more
						// rate game
						if( m_hasRatedApp == 0 &&
							m_gamesPlayedThisSession >= 6 &&
							hiScore >= 3 )
						{
							RateGame();
						}
					}
					else
					{
						// if score can not yet be shown because game play was not completed yet
						// run loop once per frame
						m_currentDisplayScoreDelay = 0.0001f;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Every subscription here has a matching removal in OnDisable. The events are static and would
	/// otherwise keep calling a disabled or destroyed manager.
	/// </summary>
	void OnEnable()
	{
		SpriteButtonBehaviour.OnStartGame += StartGame;
		SpriteButtonBehaviour.OnResetGame += ResetGame;
		SpriteButtonBehaviour.OnResetLevel += ResetLevel;
		SpriteButtonBehaviour.OnPause += PauseGame;
		SpriteButtonBehaviour.OnResume += ResumeGame;
		SpriteButtonBehaviour.OnButtonUp += OnButtonUp;
		
		SpriteCheckBoxBehaviour.OnMusic += OnMusic;
		SpriteCheckBoxBehaviour.OnSound += OnSound;
		SpriteCheckBoxBehaviour.OnCheckboxChanged += OnCheckboxChanged;
		
		MonsterBehaviour.OnHit += OnHit;
		MonsterBehaviour.OnInGround += OnInGround;
		MonsterBehaviour.OnScore += OnScore;

		MoPubAndroidManager.onAdClickedEvent += OnAdClickedEvent;
	}
	
	void OnDisable()
	{
		SpriteButtonBehaviour.OnStartGame -= StartGame;
		SpriteButtonBehaviour.OnResetGame -= ResetGame;
		SpriteButtonBehaviour.OnResetLevel -= ResetLevel;
		SpriteButtonBehaviour.OnPause -= PauseGame;
		SpriteButtonBehaviour.OnResume -= ResumeGame;
		SpriteButtonBehaviour.OnButtonUp -= OnButtonUp;
		
		SpriteCheckBoxBehaviour.OnMusic -= OnMusic;
		SpriteCheckBoxBehaviour.OnSound -= OnSound;
		SpriteCheckBoxBehaviour.OnCheckboxChanged -= OnCheckboxChanged;
		
		MonsterBehaviour.OnHit -= OnHit;
		MonsterBehaviour.OnInGround -= OnInGround;
		MonsterBehaviour.OnScore -= OnScore;

		MoPubAndroidManager.onAdClickedEvent -= OnAdClickedEvent;
	}
	
	// tasks:
	// pause game if game is played or reset area is shown and application pauses
	// log to flurry "Games this session" event on session pause
	private void OnApplicationPause( bool pauseStatus )
	{
		// Only the reset-level and in-game screens auto-pause. The start and score screens have no
		// play state to freeze.
		if( pauseStatus )
		{
			// pause game if game state is playing or reset level state
			if( !m_isPaused )
			{
				if( m_resetLevelUI.activeSelf ||
					m_inGameUI.activeSelf )
				{
					PauseGame();
				}
			}
			
			// The session game count is sent to Flurry and reset on each app pause, so each resume
			// starts a fresh count.
			if( m_gamesPlayedThisSession > 0 )
			{
				Dictionary<string, string> flurryParams = new Dictionary<string, string>();
				flurryParams.Add( "Games" , m_gamesPlayedThisSession.ToString() );
				FlurryAgent.Instance.LogEvent( "Games this session" , flurryParams );

				m_gamesPlayedThisSession = 0;
			}
		}
	}
	
	// tasks:
	// pause game if ad is clicked while when game is played or reset area is shown
	private void OnAdClickedEvent()
	{
		// pause game if game state is playing or reset level state
		if( !m_isPaused )
		{
			if( m_resetLevelUI.activeSelf ||
				m_inGameUI.activeSelf )
			{
				PauseGame();
			}
		}
	}
	
	// start game
	// load level
	// hide start ui
	// show reset level ui
	// reset score
	// hide and reset score UI
	private void StartGame()
	{
		// return if level is unloaded
		if( m_levelPrefab == null )
		{
			return;
		}

		// A new level instance is created on every start. ResetGame is the place here that
		// destroys it.
		m_currentLevel = (GameObject)Instantiate( m_levelPrefab );
		
		m_gameStarted = true;
		
		m_startUI.SetActive( false );
		
		m_levelStarted = false;
		m_resetLevelUI.SetActive( true );
		
		m_inGameScoreText.m_number = 0;
		m_inGameUI.SetActive( false );
		m_pauseUI.SetActive( false );
		m_scoreText.ResetCurrentNumber();
		m_scoreUI.SetActive( false );
		m_canDisplayScore = false;
		
		m_newScoreUI.SetActive( false );
		
		m_bronzeMedalUI.SetActive( false );
		m_silverMedalscoreUI.SetActive( false );
		m_goldMedalscoreUI.SetActive( false );
	}
	
	// go back to start up UI from score UI
	// hide and reset score UI
	private void ResetGame()
	{
		if( m_currentLevel != null )
		{
			Destroy( m_currentLevel );
			m_currentLevel = null;
		}
		
		if( m_isPaused )
		{
			// Resuming first restores Time.timeScale to 1, so the start screen does not stay
			// frozen.
			ResumeGame();
		}
		
		m_gameStarted = false;
		
		m_startUI.SetActive( true );
		
		m_levelStarted = false;
		m_resetLevelUI.SetActive( false );
		
		m_inGameScoreText.m_number = 0;
		m_inGameUI.SetActive( false );
		m_scoreText.ResetCurrentNumber();
		m_scoreUI.SetActive( false );
		m_canDisplayScore = false;
		
		m_newScoreUI.SetActive( false );
		
		m_bronzeMedalUI.SetActive( false );
		m_silverMedalscoreUI.SetActive( false );
		m_goldMedalscoreUI.SetActive( false );
	}
	
	// reset started level back to first tap
	// hide and reset in-game score UI elements
	private void ResetLevel()
	{
		m_levelStarted = false;
		m_resetLevelUI.SetActive( true );
		
		if( m_isSoundEnabled )
		{
			audio.PlayOneShot( m_levelResetAudio );
		}
		
		m_inGameScoreText.m_number = 0;
		m_inGameUI.SetActive( false );
		m_pauseUI.SetActive( false );
		m_scoreText.ResetCurrentNumber();
		m_scoreUI.SetActive( false );
		m_canDisplayScore = false;
		
		m_newScoreUI.SetActive( false );
		
		m_bronzeMedalUI.SetActive( false );
		m_silverMedalscoreUI.SetActive( false );
		m_goldMedalscoreUI.SetActive( false );
	}
	
	// pause game
	private void PauseGame()
	{
		m_isPaused = true;
		// A time scale of 0 freezes physics and the deltaTime countdowns in Update. Update also
		// ignores taps while m_isPaused is set.
		Time.timeScale = 0f;
		m_pauseUI.SetActive( true );
	}
	
	// resume game
	private void ResumeGame()
	{
		m_isPaused = false;
		Time.timeScale = 1f;
		m_pauseUI.SetActive( false );
	}
	
	// show rate game ui
	// if rate UI is set, pause game with no ui elements showing, to avoid unwanted touch triggers while rating,
	// if rate UI is not set, rate game after it is loaded instead
	public static void RateGame()
	{
		if( m_rateUI != null )
		{
			// This pause leaves Time.timeScale unchanged and shows no pause UI. In this code, only
			// SetRateGameAnswer clears it.
			m_isPaused = true;
			m_rateUI.SetActive( true );
			m_rateOnStart = false;
		}
		else
		{
			m_rateOnStart = true;
		}
	}
	
	// tasks:
	// handle set rate game answer
	// update player's preference for whether the app has been rated so far
	// save answer for getting more colours pack popup
	// save whether user has rated this app
	// if player clicks [RATE] open app store page with this app
	// if player clicked [NO THANKS], show getting more colours pack popup, save player's preference to PlayerPrefs
	// if player clicked [LATER], close this popup, save current date to PlayerPrefs
	public static void SetRateGameAnswer( RateGameAnswer rateGameAnswer )
	{
		m_isPaused = false;
		// Requires the rate UI to exist, i.e. Start has run and loaded it.
		m_rateUI.SetActive( false );
		
		switch( rateGameAnswer )
		{
		case RateGameAnswer.RATE:
			m_hasRatedApp = 1;
			m_getMoreColorsUI.SetActive( false );
			PlayerPrefs.SetInt( "HasRatedApp" , 1 );
			PlayerPrefs.Save();
			
			Application.OpenURL( "market://details?id=com.galtetia.flappymonster" );
			break;
		case RateGameAnswer.NO_THANKS:
			m_hasRatedApp = -1;
			m_getMoreColorsUI.SetActive( true );
			PlayerPrefs.SetInt( "HasRatedApp" , -1 );
			PlayerPrefs.Save();
			break;
		case RateGameAnswer.LATER:
			m_hasRatedApp = 0;
			m_getMoreColorsUI.SetActive( false );
			PlayerPrefs.SetInt( "HasRatedApp" , 0 );
			// DateTime.ToString uses the current culture's format, so anything reading this string
			// back must parse it with the same culture.
			PlayerPrefs.SetString( "DateFirstOpenedApp" , DateTime.Today.ToString() );
			PlayerPrefs.Save();
			break;
		}
	}
	
	// turn music off if isEnabled is false,
	// turn music on if isEnabled is true
	// Since there is a separate sound effect for button up,
	// a little hack is used in order for sound the effect to be played when background music is turned off
	private void OnMusic( bool isEnabled )
	{
		if( isEnabled )
		{
			audio.Play();
		}
		else
		{
			// Stop also cuts one-shots on this AudioSource, including the button-up sound. It is
			// therefore replayed after stopping.
			audio.Stop();
			
			if( m_isSoundEnabled )
			{
				audio.PlayOneShot( m_buttonUpAudio );
			}
		}
	}
	
	// turn sound effects off if isEnabled is false,
	// turn sound effects on if isEnabled is true
	private void OnSound( bool isEnabled )
	{
		m_isSoundEnabled = isEnabled;
	}

	private void OnButtonUp()
    {
		if( m_isSoundEnabled )
		{
			audio.PlayOneShot( m_buttonUpAudio );
		}
	}
	
	// play button up sound effect
	private void OnCheckboxChanged( bool isChecked )
	{
		if( m_isSoundEnabled )
		{
			audio.PlayOneShot( m_buttonUpAudio );
		}
	}
	
	// notify that monster is hit
	private void OnHit()
	{
		// count down to show player achieved score
		m_currentDisplayScoreDelay = m_displayScoreDelay;
		
		// count down to play game over sound
		// a delay is added because hit sound effects are too close together
		m_currentGameOverSoundDelay = 0.3f;
	}
	
	// notify that monster has hit ground
	private void OnInGround()
	{
		m_canDisplayScore = true;
	}
	
	// notify when score is gained
	private void OnScore()
	{
		// set player's score
		m_inGameScoreText.m_number = MonsterBehaviour.m_score;
		
		// unlock achievement if one of achievement scores is reached
        if( SocialGamingPlugin.isSocialGamingConnected( SocialGamingPlatformID.GOOGLE_PLAY ) )
        {
			// Only the highest tier reached is unlocked per call: 100, 75, 50, 25, 10. Lower tiers
			// depend on earlier calls made while the score was still below the higher tier.
			if( MonsterBehaviour.m_score >= 100 )
			{
				SocialGamingPlugin.UnlockAchievement( SocialGamingPlatformID.GOOGLE_PLAY , "achievement_100_player" );
			}
			else if( MonsterBehaviour.m_score >= 75 )
			{
				SocialGamingPlugin.UnlockAchievement( SocialGamingPlatformID.GOOGLE_PLAY , "achievement_top_player" );
			}
			else if( MonsterBehaviour.m_score >= 50 )
			{
				SocialGamingPlugin.UnlockAchievement( SocialGamingPlatformID.GOOGLE_PLAY , "achievement_gold_medal" );
			} 
			else if( MonsterBehaviour.m_score >= 25 )
			{
				SocialGamingPlugin.UnlockAchievement( SocialGamingPlatformID.GOOGLE_PLAY , "achievement_silver_medal" );
			}
			else if( MonsterBehaviour.m_score >= 10 )
			{
				SocialGamingPlugin.UnlockAchievement( SocialGamingPlatformID.GOOGLE_PLAY , "achievement_bronze_medal" );
			}
		}
	}
}
