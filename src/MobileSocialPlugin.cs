/*
 * Wraps the Facebook and Twitter services behind static calls that each take a
 * MobileSocialPlatformID flag value, so a single call can target one or both platforms. Awake
 * registers event listeners on both singleton services and then initializes them; the listeners
 * set the static flags that Login, Logout, LoadUserInfo and the posting methods check. When a post
 * is requested before authentication, the message is parked in static fields, login is started,
 * and the authentication-success listener posts and clears it. Post success is reported to Flurry,
 * and a Facebook focus change stops or restarts game time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MobileSocialPlugin : MonoBehaviour
{
	static string TWITTER_API_KEY    = "YOUR_TWITTER_API_KEY";
	static string TWITTER_API_SECRET = "YOUR_TWITTER_API_SECRET";

	/// <summary>
	/// Set only by the listeners and cleared by Logout, these flags gate every service call, so the
	/// services are never asked for data or posts until their authentication-success event has
	/// fired.
	/// </summary>
	private static bool m_isFacebookAuthenticated     = false;
	private static bool m_isFacebookUserInfoLoaded    = false;
	private static bool m_isFacebookFriendsInfoLoaded = false;

	private static bool m_isTwitterAuthenticated      = false;
	private static bool m_isTwitterUserInfoLoaded     = false;

	/// <summary>
	/// One pending post shared by both platforms; the first authentication success that finds it
	/// non-empty posts it and clears it.
	/// </summary>
	private static string m_postTitle   = string.Empty;
	private static string m_postMessage = string.Empty;

	void Awake()
	{
        Singletone<SPFacebook>.instance.addEventListener( "facebook_inited" , OnFacebookInitialized );
		Singletone<SPFacebook>.instance.addEventListener( "authentication_succeeded" , OnFacebookAuthenticationSuccessful);
		Singletone<SPFacebook>.instance.addEventListener( "authentication_failed" , OnFacebookAuthenticationFailed);
		
		Singletone<SPFacebook>.instance.addEventListener( "user_data_loaded" , OnFacebookUserDataLoaded);		
		Singletone<SPFacebook>.instance.addEventListener( "user_data_failed_to_load" , OnFacebookUserDataLoadFailed);
		
		Singletone<SPFacebook>.instance.addEventListener( "friends_data_loaded" , OnFacebookFriendsDataLoaded);
		Singletone<SPFacebook>.instance.addEventListener( "friends_failed_to_load" , OnFacebookFriendDataLoadFailed);
		
		Singletone<SPFacebook>.instance.addEventListener( "post_succeeded" , OnFacebookPostSuccessful);
		Singletone<SPFacebook>.instance.addEventListener( "post_failed" , OnFacebookPostFailed);
		
        Singletone<SPFacebook>.instance.addEventListener( "game_focus_changed" , OnFacebookFocusChanged);

		// Init comes after every addEventListener call, so handlers are already registered when
		// the service raises its init and authentication events.
		Singletone<SPFacebook>.instance.Init();
		
		
		Singletone<AndroidTwitterManager>.instance.addEventListener( "twitter_inited" , OnTwitterInitialized );
		Singletone<AndroidTwitterManager>.instance.addEventListener( "authentication_succeeded" , OnTwitterAuthenticationSuccessful);
		Singletone<AndroidTwitterManager>.instance.addEventListener( "authentication_failed" , OnTwitterAuthenticationFailed);
		
		Singletone<AndroidTwitterManager>.instance.addEventListener( "user_data_loaded" , OnTwitterUserDataLoaded);		
		Singletone<AndroidTwitterManager>.instance.addEventListener( "user_data_failed_to_load" , OnTwitterUserDataLoadFailed);
		
		Singletone<AndroidTwitterManager>.instance.addEventListener( "post_succeeded" , OnTwitterPostSuccessful);
		Singletone<AndroidTwitterManager>.instance.addEventListener( "post_failed" , OnTwitterPostFailed);
		
		Singletone<AndroidTwitterManager>.instance.Init( TWITTER_API_KEY , TWITTER_API_SECRET );
	}

	public static void Login( MobileSocialPlatformID socialPlatformID )
	{
		// Each platform is tested by a bitwise AND, so a value combining both flags runs both
		// blocks in turn.
		if( (socialPlatformID & MobileSocialPlatformID.FACEBOOK) != 0)
		{
			if( !m_isFacebookAuthenticated )
			{
				// The comma-separated permission string asks for email and publishing rights in
				// one login request.
				Singletone<SPFacebook>.instance.Login( "email,publish_actions" ); 
			}
		}
				
		if( (socialPlatformID & MobileSocialPlatformID.TWITTER) != 0)
		{		
			if( !m_isTwitterAuthenticated )
			{
				Singletone<AndroidTwitterManager>.instance.AuthificateUser();
			}
		}
	}
	
	public static void Logout( MobileSocialPlatformID socialPlatformID )
	{
		if( (socialPlatformID & MobileSocialPlatformID.FACEBOOK) != 0)
		{
			if( m_isFacebookAuthenticated )
			{
				// Local flags are cleared before the service call, so later calls are refused even
				// if no logout event follows.
				m_isFacebookAuthenticated = false;
				m_isFacebookUserInfoLoaded = false;
				m_isFacebookFriendsInfoLoaded = false;
				Singletone<SPFacebook>.instance.Logout();
			}
		}
		
		if( (socialPlatformID & MobileSocialPlatformID.TWITTER) != 0)
		{			
			if( m_isTwitterAuthenticated )
			{
				m_isTwitterAuthenticated = false;
				m_isTwitterUserInfoLoaded = false;
				Singletone<AndroidTwitterManager>.instance.LogOut();
			}
		}
	}
	
	public static void LoadUserInfo( MobileSocialPlatformID socialPlatformID )
	{
		if( (socialPlatformID & MobileSocialPlatformID.FACEBOOK) != 0)
		{
			// After a successful load, repeat calls do nothing until Logout or a load-failure
			// event resets the flag.
			if( m_isFacebookAuthenticated && !m_isFacebookUserInfoLoaded )
			{
				Singletone<SPFacebook>.instance.LoadUserData();
			}
		}
		
		if( (socialPlatformID & MobileSocialPlatformID.TWITTER) != 0)
		{			
			if( m_isTwitterAuthenticated && !m_isTwitterUserInfoLoaded )
			{
				Singletone<AndroidTwitterManager>.instance.LoadUserData();
			}
		}
	}
	
	public static void PostMessage( MobileSocialPlatformID socialPlatformID , string message , string title = "" )
	{	
		if( (socialPlatformID & MobileSocialPlatformID.FACEBOOK) != 0)
		{
			if( m_isFacebookAuthenticated )
			{
				Singletone<SPFacebook>.instance.Post( string.Empty , "http://itunes.apple.com/app/id819769090" , title , "Example Games" , message , "http://game.example/img/logo.png" , string.Empty , string.Empty , string.Empty );
			}
			else
			{
				// The message is kept so the authentication listener can post it once login
				// succeeds; if login fails, the failure listener clears it.
				m_postTitle = title;
				m_postMessage = message;
				Login( MobileSocialPlatformID.FACEBOOK );
			}
		}
		
		
		
		if( (socialPlatformID & MobileSocialPlatformID.TWITTER) != 0)
		{			
			if( m_isTwitterAuthenticated )
			{
				// The title is not used here; the store link is appended to the message text
				// instead.
				Singletone<AndroidTwitterManager>.instance.Post( message + " http://itunes.apple.com/app/id819769090" );
			}
			else
			{
				m_postTitle = title;
				m_postMessage = message;
				Login( MobileSocialPlatformID.TWITTER );
			}
		}
	}
	
	public void PostScreenshot( MobileSocialPlatformID socialPlatformID )
	{
		StartCoroutine( PostScreenshotCoroutine( socialPlatformID ) );
	}
	
	/// <summary>
	/// Runs as a coroutine because the screen can only be read after the frame finishes rendering.
	/// </summary>
	IEnumerator PostScreenshotCoroutine( MobileSocialPlatformID socialPlatformID )
	{
		//We should only read the screen buffer after rendering is complete
		yield return new WaitForEndOfFrame();
		
		//Create a texture the size of the screen, RGB24 format
		int width = Screen.width;
		int height = Screen.height;
		// Three bytes per pixel and no mipmaps: a 1080 by 1920 screen gives 1080 * 1920 * 3 =
		// 6,220,800 bytes.
		Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false);
		
		//Read screen contents into the texture
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0);
		// ReadPixels writes only to the CPU-side copy; Apply uploads it so the texture holds the
		// captured image.
		tex.Apply();
		
		
		if( (socialPlatformID & MobileSocialPlatformID.FACEBOOK) != 0)
		{		
			if (m_isFacebookAuthenticated) 
			{
				Singletone<SPFacebook>.instance.PostImage( "My app ScreehShot" , tex );
			}
		}
		
		if( (socialPlatformID & MobileSocialPlatformID.TWITTER) != 0)
		{
			if (m_isTwitterAuthenticated) 
			{
				Singletone<AndroidTwitterManager>.instance.Post( "My app ScreehShot" , tex );
			}
		}
		// The texture is destroyed as soon as the post calls return, for both platforms alike.
		Destroy( tex );
	}
	
	
	 // Facebook Listeners
	private void OnFacebookInitialized() 
	{
		// If a session survives from an earlier run, the success path is reused so the flag is set
		// and any pending post is sent.
		if ( Singletone<SPFacebook>.instance.IsLoggedIn ) 
		{
			OnFacebookAuthenticationSuccessful();	
		}
	}
	private void OnFacebookAuthenticationSuccessful() {
		m_isFacebookAuthenticated = true;
		
		// An empty message means nothing is pending, so a plain login does not post.
		if( m_postMessage.Length > 0 )
		{
			PostMessage( MobileSocialPlatformID.FACEBOOK , m_postMessage , m_postTitle );

			// Clearing after PostMessage means the shared pending message is not posted again by
			// the other platform's success listener.
			m_postTitle = string.Empty;
			m_postMessage = string.Empty;
		}
	}	
	private void OnFacebookAuthenticationFailed(CEvent cEvent) {
		// The failure result is read into a local but not otherwise used.
		FBResult result = cEvent.data as FBResult;
		
		m_isFacebookAuthenticated = false;
		// Dropping the pending post on failure keeps a later, unrelated login from sending an old
		// message.
		m_postTitle = string.Empty;
		m_postMessage = string.Empty;
	}
	
	private void OnFacebookUserDataLoaded() 
	{
		// Profile image loading starts only after user data arrives, since it is read from the
		// loaded userInfo.
		Singletone<SPFacebook>.instance.userInfo.LoadProfileImage(FacebookProfileImageSize.large);
		m_isFacebookUserInfoLoaded = true;
	}
	private void OnFacebookUserDataLoadFailed() 
	{
		m_isFacebookUserInfoLoaded = false;
	}
	
	private void OnFacebookFriendsDataLoaded()
	{
		// Each friend's square profile image is requested; the loaded flag is set once all
		// requests have been started.
		foreach (FacebookUserInfo friend in Singletone<SPFacebook>.instance.firendsList) 
		{
	   		friend.LoadProfileImage(FacebookProfileImageSize.square);
		}
		m_isFacebookFriendsInfoLoaded = true;
	}
	
	private void OnFacebookFriendDataLoadFailed()
	{
		m_isFacebookFriendsInfoLoaded = false;
	}
	
	private void OnFacebookPostSuccessful()
	{
		Dictionary<string, string> flurryParams = new Dictionary<string, string>();
        // Both platforms log this same event name with the same parameter value.
        flurryParams.Add( "Shared success" , "0" );
		FlurryAgent.Instance.LogEvent( "Shared success" , flurryParams );
	}

	private void OnFacebookPostFailed()
	{
	}
	
    private void OnFacebookFocusChanged( CEvent cEvent )
    {
        // The event data is cast to bool, so the service must deliver a boxed bool with this
        // event.
        bool focus = (bool)cEvent.data;
		if (!focus)
		{
			// A timeScale of 0 stops time-driven game motion while the Facebook UI has focus; 1
			// restores normal speed when focus returns.
			Time.timeScale = 0;
		}
		else {
			Time.timeScale = 1;
		}
        
    }


    // Twitter Listeners
    private void OnTwitterInitialized() 
	{
		// Mirrors the Facebook init path: an existing Twitter session goes through the same
		// success handling.
		if ( Singletone<AndroidTwitterManager>.instance.IsAuthed ) 
		{
			OnTwitterAuthenticationSuccessful();			
		}
	}
	
	
	private void OnTwitterAuthenticationSuccessful() 
	{
		m_isTwitterAuthenticated = true;
		
		if( m_postMessage.Length > 0 )
		{
			PostMessage( MobileSocialPlatformID.TWITTER , m_postMessage , m_postTitle );
			
			m_postTitle = string.Empty;
			m_postMessage = string.Empty;
		}
	}
	
	private void OnTwitterAuthenticationFailed() 
	{
		m_isTwitterAuthenticated = false;
		m_postTitle = string.Empty;
		m_postMessage = string.Empty;
	}
	
	private void OnTwitterUserDataLoaded() 
	{	
		// Both images are requested only after user data has loaded, because they come from
		// userInfo.
		Singletone<AndroidTwitterManager>.instance.userInfo.LoadProfileImage();
		Singletone<AndroidTwitterManager>.instance.userInfo.LoadBackgroundImage();
		m_isTwitterUserInfoLoaded = true;
	}
	
	private void OnTwitterUserDataLoadFailed() 
	{	
		m_isTwitterUserInfoLoaded = false;
	}
	
	private void OnTwitterPostSuccessful()
	{
		Dictionary<string, string> flurryParams = new Dictionary<string, string>();
        flurryParams.Add( "Shared success" , "0" );
		FlurryAgent.Instance.LogEvent( "Shared success" , flurryParams );
	}
	
	private void OnTwitterPostFailed()
	{
	}
}
