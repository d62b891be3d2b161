// Stand-in for the Android Facebook plugin and the Facebook service behind it: no network, each
// call prints what it was given. A sign-in answers on the next frame, unless the host raises
// "authentication_failed" first.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SPFacebook : Singletone<SPFacebook>
{
	private bool m_signingIn;

	public bool IsLoggedIn { get; private set; }

	public FacebookUserInfo userInfo { get; private set; }

	public List<FacebookUserInfo> firendsList = new List<FacebookUserInfo>();

	void Awake()
	{
		addEventListener("authentication_failed", EndSignIn);
	}

	void Update()
	{
		if (m_signingIn)
		{
			EndSignIn();
			IsLoggedIn = true;
			dispatch("authentication_succeeded");
		}
	}

	public void Init()
	{
		Console.WriteLine("Facebook: init");
		dispatch("facebook_inited");
	}

	/// <summary>The sign-in screen takes the focus from the game until it answers.</summary>
	public void Login(string scopes)
	{
		Console.WriteLine("Facebook: login asking for " + scopes);
		m_signingIn = true;
		dispatch("game_focus_changed", false);
	}

	private void EndSignIn()
	{
		if (m_signingIn)
		{
			m_signingIn = false;
			dispatch("game_focus_changed", true);
		}
	}

	public void Logout()
	{
		IsLoggedIn = false;
		Console.WriteLine("Facebook: logout");
	}

	public void LoadUserData()
	{
		userInfo = new FacebookUserInfo();
		Console.WriteLine("Facebook: user data loaded");
		dispatch("user_data_loaded");
	}

	public void Post(string toId, string link, string name, string caption, string description, string picture, string actionName, string actionLink, string reference)
	{
		Console.WriteLine("Facebook: post \"" + name + "\" " + description + " " + link);
		dispatch("post_succeeded");
	}

	public void PostImage(string caption, Texture2D image)
	{
		Console.WriteLine("Facebook: post image \"" + caption + "\" " + image.width + "x" + image.height);
		dispatch("post_succeeded");
	}
}

public class FacebookUserInfo
{
	public void LoadProfileImage(FacebookProfileImageSize size)
	{
		Console.WriteLine("Facebook: load profile image " + size);
	}
}

public class FBResult { }
