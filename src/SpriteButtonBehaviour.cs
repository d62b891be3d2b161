/*
 * Handles taps on sprite buttons. Pressing shrinks the sprite to 90% of its starting scale, and
 * releasing or leaving restores it. On release, the GameObject's name picks the action: raising a
 * static event (start, reset, retry, pause, resume), posting a localized score message, opening
 * leaderboards, or passing a rating answer to GameManager. Listeners such as obstacles subscribe
 * to these static events.
 */
using UnityEngine;

public class SpriteButtonBehaviour : MonoBehaviour{

	public delegate void StartGameAction();
	public static event StartGameAction OnStartGame;

	public delegate void ResetGameAction();
	public static event ResetGameAction OnResetGame;

	public delegate void ResetLevelAction();
	public static event ResetLevelAction OnResetLevel;

	public delegate void PauseAction();
	public static event PauseAction OnPause;

	public delegate void ResumeAction();
	public static event ResumeAction OnResume;

	public delegate void ButtonUpAction();
	public static event ButtonUpAction OnButtonUp;

	/// <summary>
	/// Captured in Start so that every press and release scales relative to the same original
	/// value.
	/// </summary>
	private Vector3 m_initialScale;
	public bool m_isPausable = true;

	void Start(){
		m_initialScale = transform.localScale;
	}
	
	void OnMouseDown() {
		// Buttons with m_isPausable true ignore input while the game is paused; setting it false
		// keeps a button active during pause.
		if(m_isPausable && GameManager.isPaused) {
			return;
		}
		transform.localScale = m_initialScale * 0.9f;
	}
	
	void OnMouseUpAsButton() {
		if(m_isPausable && GameManager.isPaused) {
			return;
		}

		transform.localScale = m_initialScale;
		
		// Raised for every button before its name-specific action.
		if(OnButtonUp != null) {
			OnButtonUp();
		}

		// The action depends on the exact GameObject name, so renaming a button in the scene
		// changes or removes its behaviour.
		if(name.CompareTo("Start") == 0) {
			if(OnStartGame != null) {
				OnStartGame();
			}
		} else if(name.CompareTo("MainMenu") == 0) {
			if(OnResetGame != null) {
				OnResetGame();
			}
		} else if(name.CompareTo("Retry") == 0) {
			if(OnResetLevel != null) {
				OnResetLevel();
			}
		} else if(name.CompareTo("Pause") == 0) {
			if(OnPause != null) {
				OnPause();
			}
		} else if(name.CompareTo("Resume") == 0) {
			if(OnResume != null) {
				OnResume();
			}
		} else if(name.CompareTo("ShareFacebook") == 0) {
			string subject = "Try to beat me";
			// The score comes from MonsterBehaviour.m_score; French system language swaps in
			// French subject and text.
			string content = "OMG! I scored " + MonsterBehaviour.m_score.ToString() + 
				" points in #flappymonster !!! Beat me";
			switch(Application.systemLanguage) {
				case SystemLanguage.French : {
					subject = "Essayez de me battre";
					content = "WOW! J'ai fait " + MonsterBehaviour.m_score.ToString() + 
						" points à #flappymonster !!! Bats-moi";
					break;
				}
			}
			MobileSocialPlugin.PostMessage(MobileSocialPlatformID.FACEBOOK, content, subject);
			
		} else if(name.CompareTo("ShareTwitter") == 0) {
			string content = "OMG! I scored " + MonsterBehaviour.m_score.ToString() + " points in #flappymonster !!! Beat me";
			switch(Application.systemLanguage) {
				case SystemLanguage.French : {
					content = "WOW! J'ai fait " + MonsterBehaviour.m_score.ToString() + " points à #flappymonster !!! Bats-moi";
					break;
				}
			}
			// Twitter gets no subject, only the message text.
			MobileSocialPlugin.PostMessage(MobileSocialPlatformID.TWITTER, content, string.Empty);
		} else if(name.CompareTo("Rank") == 0) {
			// Opens leaderboards at once if connected; otherwise it queues the request and
			// connects first.
			SocialGamingPlugin.ShowLeaderboards(SocialGamingPlatformID.GOOGLE_PLAY);
		} else if(name.CompareTo("Rate") == 0) {
			GameManager.SetRateGameAnswer(GameManager.RateGameAnswer.RATE);
		} else if(name.CompareTo("Later") == 0) {
			GameManager.SetRateGameAnswer(GameManager.RateGameAnswer.LATER);
		} else if(name.CompareTo("NoThanks") == 0) {
			GameManager.SetRateGameAnswer(GameManager.RateGameAnswer.NO_THANKS);
		} else if(name.CompareTo("GetMoreColors") == 0) {
			GameManager.RateGame();
		}
	}
	
	/// <summary>
	/// Restores the scale when the pointer leaves mid-press, since releasing off the collider does
	/// not trigger OnMouseUpAsButton.
	/// </summary>
	void OnMouseExit() {
		if(m_isPausable && GameManager.isPaused) {
			return;
		}
		transform.localScale = m_initialScale;
	}
}
