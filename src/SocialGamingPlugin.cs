/*
 * Bridges game code to Google Play Games through static methods that show leaderboards or
 * achievements, submit scores, and unlock, increment or reveal achievements. When the connection
 * state is connected, each call goes straight to GooglePlayManager. Otherwise it stores the
 * request in static fields and calls connect. When the player-connected event arrives,
 * OnGooglePlayPlayerConnected replays each stored request through the same public method and
 * clears it. Start must run for the listeners to be registered, and OnDestroy removes them; only
 * SocialGamingPlatformID.GOOGLE_PLAY is acted on, and any other ID does nothing.
 */
using UnityEngine;

public class SocialGamingPlugin : MonoBehaviour {

	//-----------------
	// GooglePlayGames
	//-----------------
	private static bool m_connectGooglePlayServicesOnInitialize = true;

	/// <summary>
	/// Pending UI requests made while disconnected; they are consumed and reset in
	/// OnGooglePlayPlayerConnected.
	/// </summary>
	private static bool m_showLeaderboardsReqested = false;
	private static bool m_showAchievementsReqested = false;

	/// <summary>
	/// Only one pending score is kept: a later SubmitScore while disconnected overwrites the name
	/// and score. An empty name means nothing is pending.
	/// </summary>
	private static string m_leaderboardName = string.Empty;
	private static int m_newHighScore;

	/// <summary>
	/// Holds only the latest unlock requested while disconnected; empty means none.
	/// </summary>
	private static string m_unlockAchievementName = string.Empty;

	/// <summary>
	/// Pending increment for a single achievement. Repeated calls for the same name add up, while a
	/// different name restarts the count.
	/// </summary>
	private static string m_incrementAchievementName = string.Empty;
	private static int m_incrementAchievementStep = 0;

	/// <summary>
	/// Holds only the latest reveal requested while disconnected; empty means none.
	/// </summary>
	private static string m_revealAchievementName = string.Empty;
	//-----------------

	void Start () {

		// A missing key defaults to 1, so auto-connect is on unless 0 has been stored.
		m_connectGooglePlayServicesOnInitialize = PlayerPrefs.GetInt("ConnectGooglePlayServicesOnInitialize", 1) != 0;

		GooglePlayConnection.instance.addEventListener ("connection_initialized", OnGooglePlayInitialized);
		GooglePlayConnection.instance.addEventListener ("google_play_services_connection_failed", OnGooglePlayConnectionFailed);
		GooglePlayConnection.instance.addEventListener ("player_connected", OnGooglePlayPlayerConnected);
		GooglePlayConnection.instance.addEventListener ("player_disconnected", OnGooglePlayPlayerDisconnected);

		GooglePlayManager.instance.addEventListener ("player_loaded", OnGooglePlayPlayerLoaded);
		GooglePlayManager.instance.addEventListener ("score_submited", OnGooglePlayScoreSubmited);
		GooglePlayManager.instance.addEventListener ("achievement_updated", OnGooglePlayAchievmentUpdated);

		// If already connected when this component starts, the handler is called directly, so the
		// player is loaded and pending requests are replayed without waiting for the event.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			OnGooglePlayPlayerConnected();
		}

		// Called only after all listeners are attached, so events raised once the connection
		// starts reach these handlers.
		GooglePlayConnection.instance.start(1);
	}

	void OnDestroy() {
		// Unregisters only while each singleton still exists, removing the handlers added in Start
		// so they stop pointing at this destroyed component.
		if(!GooglePlayConnection.IsDestroyed) {
			GooglePlayConnection.instance.removeEventListener ("connection_initialized", OnGooglePlayInitialized);
			GooglePlayConnection.instance.removeEventListener ("google_play_services_connection_failed", OnGooglePlayConnectionFailed);
			GooglePlayConnection.instance.removeEventListener ("player_connected", OnGooglePlayPlayerConnected);
			GooglePlayConnection.instance.removeEventListener ("player_disconnected", OnGooglePlayPlayerDisconnected);
		}

		if(!GooglePlayManager.IsDestroyed) {
			GooglePlayManager.instance.removeEventListener ("player_loaded", OnGooglePlayPlayerLoaded);
			GooglePlayManager.instance.removeEventListener ("score_submited", OnGooglePlayScoreSubmited);
			GooglePlayManager.instance.removeEventListener ("achievement_updated", OnGooglePlayAchievmentUpdated);
		}
	}

	/// <summary>
	/// Returns true only for GOOGLE_PLAY in the connected state; every other case falls through to
	/// false.
	/// </summary>
	public static bool isSocialGamingConnected(SocialGamingPlatformID socialGamingPlatformID) {
		switch(socialGamingPlatformID) {
			case SocialGamingPlatformID.GOOGLE_PLAY: {
				if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
					return true;
				}
				break;
			}
		}
		return false;
	}

	/// <summary>
	/// When disconnected, the flag is set and a connection started; the UI opens from
	/// OnGooglePlayPlayerConnected.
	/// </summary>
	public static void ShowLeaderboards(SocialGamingPlatformID socialGamingPlatformID) {
		switch(socialGamingPlatformID) {
			case SocialGamingPlatformID.GOOGLE_PLAY: {
				if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
					GooglePlayManager.instance.showLeaderBoardsUI();
				} else {
					m_showLeaderboardsReqested = true;
					GooglePlayConnection.instance.connect();
				}
				break;
			}
		}
	}

	public static void ShowAchievments(SocialGamingPlatformID socialGamingPlatformID) {
		switch(socialGamingPlatformID) {
			case SocialGamingPlatformID.GOOGLE_PLAY: {
				if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
					GooglePlayManager.instance.showAchivmentsUI();
				} else {
					m_showAchievementsReqested = true;
					GooglePlayConnection.instance.connect();
				}
				break;
			}
		}
	}

	/// <summary>
	/// An empty name is ignored, which matches its use as the "no pending score" marker.
	/// </summary>
	public static void SubmitScore(SocialGamingPlatformID socialGamingPlatformID, string leaderboardName, int newHighScore) {
		if(leaderboardName.Length > 0) {
			switch(socialGamingPlatformID) {
				case SocialGamingPlatformID.GOOGLE_PLAY: {
					if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
						GooglePlayManager.instance.submitScore(leaderboardName, newHighScore);
					} else {
						m_leaderboardName = leaderboardName;
						m_newHighScore = newHighScore;
						GooglePlayConnection.instance.connect();
					}
					break;
				}
			}
		}
	}

	public static void UnlockAchievement(SocialGamingPlatformID socialGamingPlatformID, string achievementName) {
		if(achievementName.Length > 0) {
			switch(socialGamingPlatformID) {
				case SocialGamingPlatformID.GOOGLE_PLAY: {
					if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
						GooglePlayManager.instance.reportAchievement(achievementName);
					} else {
						m_unlockAchievementName = achievementName;
						GooglePlayConnection.instance.connect();
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// While connected, each call is sent on its own.
	/// </summary>
	public static void IncrementAchievement(SocialGamingPlatformID socialGamingPlatformID, string achievementName, int incrementStep) {
		if(achievementName.Length > 0) {
			switch(socialGamingPlatformID) {
				case SocialGamingPlatformID.GOOGLE_PLAY: {
					if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
						GooglePlayManager.instance.incrementAchievement(achievementName, incrementStep);
					} else {
						// Accumulates offline steps. For example, ("a", 2) then ("a", 3) leaves
						// step 5, while a following ("b", 1) resets the pending entry to "b" with
						// step 1.
						if(m_incrementAchievementName != achievementName) m_incrementAchievementStep = 0;
						m_incrementAchievementName = achievementName;
						m_incrementAchievementStep += incrementStep;
						GooglePlayConnection.instance.connect();
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Same immediate-or-queue pattern as UnlockAchievement, with a single pending name.
	/// </summary>
	public static void RevealAchievement(SocialGamingPlatformID socialGamingPlatformID, string achievementName) {
		if(achievementName.Length > 0) {
			switch(socialGamingPlatformID) {
				case SocialGamingPlatformID.GOOGLE_PLAY: {
					if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
						GooglePlayManager.instance.revealAchievement(achievementName);
					} else {
						m_revealAchievementName = achievementName;
						GooglePlayConnection.instance.connect();
					}
					break;
				}
			}
		}
	}

	//---------------------
	// GooglePlayGames Events
	//---------------------

	void OnGooglePlayInitialized() {
		// Auto-connect on initialization is gated by the stored preference read in Start.
		if(m_connectGooglePlayServicesOnInitialize) {
			GooglePlayConnection.instance.connect();
		}
	}
	
	void OnGooglePlayConnectionFailed() {
		string title = "Connection Failed";
		string message = "Google Play services could not connect. Please make sure your Google Play application is installed and up to date.";
		// French system language gets French text; every other language keeps the English
		// defaults.
		switch(Application.systemLanguage) {
			case SystemLanguage.French : {
				title = "Connexion Impossible";
				message = "Impossible de se connecter aux services Google Play. Veuillez vous assurer que l'application Google Play et ses mise à jour soient bien installées.";
				break;
			}
		}
		AndroidMessage.Create (title, message);
	}
	
	/// <summary>
	/// Replays pending requests in a fixed order: leaderboards UI, achievements UI, score, unlock,
	/// increment, reveal. Each one is cleared after its call.
	/// </summary>
	void OnGooglePlayPlayerConnected() {
		//LOAD CONNECTED PLAYER
		GooglePlayManager.instance.loadPlayer();

		if(m_showLeaderboardsReqested) {
			ShowLeaderboards(SocialGamingPlatformID.GOOGLE_PLAY);
			m_showLeaderboardsReqested = false;
		}

		if(m_showAchievementsReqested) {
			ShowAchievments(SocialGamingPlatformID.GOOGLE_PLAY);
			m_showAchievementsReqested = false;
		}

		// The score is reset to 0 along with its name, so a stale value cannot ride along with a
		// later request.
		if(m_leaderboardName.Length > 0) {
			SubmitScore(SocialGamingPlatformID.GOOGLE_PLAY, m_leaderboardName, m_newHighScore);
			m_leaderboardName = string.Empty;
			m_newHighScore = 0;
		}
		
		if(m_unlockAchievementName.Length > 0) {
			UnlockAchievement(SocialGamingPlatformID.GOOGLE_PLAY, m_unlockAchievementName);
			m_unlockAchievementName = string.Empty;
		}
		
		// Sends the accumulated step total as one increment.
		if(m_incrementAchievementName.Length > 0) {
			IncrementAchievement(SocialGamingPlatformID.GOOGLE_PLAY, m_incrementAchievementName, m_incrementAchievementStep);
			m_incrementAchievementName = string.Empty;
			m_incrementAchievementStep = 0;
		}
		
		if(m_revealAchievementName.Length > 0) {
			RevealAchievement(SocialGamingPlatformID.GOOGLE_PLAY, m_revealAchievementName);
			m_revealAchievementName = string.Empty;
		}
	}
	
	void OnGooglePlayPlayerDisconnected() {
	}
	
	void OnGooglePlayPlayerLoaded(CEvent cEvent) {
		// The event data is read as a GooglePlayResult; on success, the loaded player's name is
		// taken from the manager.
		GooglePlayResult result = cEvent.data as GooglePlayResult;
		if(result.isSuccess) {
			string playerName = GooglePlayManager.instance.player.name;
		}
	}
	
	void OnGooglePlayScoreSubmited(CEvent cEvent) {
	}
	
	void OnGooglePlayAchievmentUpdated(CEvent cEvent) {
	}
}
