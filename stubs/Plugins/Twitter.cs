// Stand-in for the Android Twitter plugin and the Twitter service behind it: no network, each
// call prints what it was given. A sign-in answers on the next frame, unless the host raises
// "authentication_failed" first.
using System;
using UnityEngine;

public class AndroidTwitterManager : Singletone<AndroidTwitterManager>
{
	private bool m_signingIn;

	public bool IsAuthed { get; private set; }

	public TwitterUserInfo userInfo { get; private set; }

	void Awake()
	{
		addEventListener("authentication_failed", () => m_signingIn = false);
	}

	void Update()
	{
		if (m_signingIn)
		{
			m_signingIn = false;
			IsAuthed = true;
			dispatch("authentication_succeeded");
		}
	}

	public void Init(string consumerKey, string consumerSecret)
	{
		Console.WriteLine("Twitter: init with key " + consumerKey);
		dispatch("twitter_inited");
	}

	public void AuthificateUser()
	{
		Console.WriteLine("Twitter: login");
		m_signingIn = true;
	}

	public void LogOut()
	{
		IsAuthed = false;
		Console.WriteLine("Twitter: logout");
	}

	public void LoadUserData()
	{
		userInfo = new TwitterUserInfo();
		Console.WriteLine("Twitter: user data loaded");
		dispatch("user_data_loaded");
	}

	public void Post(string status)
	{
		Console.WriteLine("Twitter: post " + status);
		dispatch("post_succeeded");
	}

	public void Post(string status, Texture2D image)
	{
		Console.WriteLine("Twitter: post " + status + " with image " + image.width + "x" + image.height);
		dispatch("post_succeeded");
	}
}

public class TwitterUserInfo
{
	public void LoadProfileImage() { Console.WriteLine("Twitter: load profile image"); }

	public void LoadBackgroundImage() { Console.WriteLine("Twitter: load background image"); }
}
