/*
 * Tests Facebook and Twitter sharing through MobileSocialPlugin. The tests check the Printed log
 * for login, post, load and logout lines, and check that Time.timeScale pauses during sign-in and
 * resumes afterwards. Failed logins and requests made while logged out must not leave posts or
 * data loads waiting.
 */
using UnityEngine;
using Xunit;

public class ShareTests : GameTest
{
	[Fact]
	public void Share_facebook_logs_in_then_posts_the_score()
	{
		Launch();
		Score(2);
		GameOver();
		// Clearing the log makes the counts below cover only the sharing.
		ClearPrinted();

		Commands.Run("click ShareFacebook");
		Assert.Contains("Facebook: login asking for email,publish_actions", Printed);
		Assert.Contains("Facebook: post \"Try to beat me\" OMG! I scored 2 points in #", Printed);
		Assert.Contains("Flurry: event Shared success {Shared success=0}", Printed);
		Assert.Equal(1f, Time.timeScale);

		// A second share reuses the login, giving one login and two posts.
		Commands.Run("click ShareFacebook");
		Assert.Equal(1, Count("Facebook: login"));
		Assert.Equal(2, Count("Facebook: post"));
	}

	[Fact]
	public void Share_twitter_posts_the_french_text_under_french()
	{
		// The French culture picks the French share text.
		Launch("fr-FR");
		Score(1);
		GameOver();
		Do("click ShareTwitter");
		Assert.Contains("Twitter: post WOW! J'ai fait 1 points à #", Printed);
		Assert.Contains("Flurry: event Shared success", Printed);
	}

	[Fact]
	public void Sign_in_stops_time_and_a_failed_login_drops_the_waiting_post()
	{
		Launch();
		// Posting while logged out starts both logins and pauses time.
		MobileSocialPlugin.PostMessage(MobileSocialPlatformID.FACEBOOK | MobileSocialPlatformID.TWITTER, "hello");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, Count("Facebook: login"));
		Assert.Equal(1, Count("Twitter: login"));
		// Failed authentication on both platforms resumes time after a short wait.
		Singletone<SPFacebook>.instance.dispatch("authentication_failed", new FBResult());
		Singletone<AndroidTwitterManager>.instance.dispatch("authentication_failed");
		Do("wait 0.1");
		Assert.Equal(1f, Time.timeScale);

		// The dropped "hello" must not be posted after a later login.
		MobileSocialPlugin.Login(MobileSocialPlatformID.FACEBOOK | MobileSocialPlatformID.TWITTER);
		Do("wait 0.1");
		Assert.Contains("Twitter: login", Printed);
		Assert.DoesNotContain("post", Printed);
	}

	[Fact]
	public void Login_user_info_screenshot_and_logout_reach_both_platforms()
	{
		Launch();
		MobileSocialPlatformID both = MobileSocialPlatformID.FACEBOOK | MobileSocialPlatformID.TWITTER;
		MobileSocialPlugin plugin = Commands.Find<MobileSocialPlugin>(p => true);
		// Screenshot and user-info requests made before login are discarded, not replayed after
		// it.
		plugin.PostScreenshot(both);
		MobileSocialPlugin.LoadUserInfo(both);
		Do("wait 0.02");
		MobileSocialPlugin.Login(both);
		Do("wait 0.02");
		Assert.DoesNotContain("post", Printed);
		Assert.DoesNotContain("user data", Printed);

		MobileSocialPlugin.LoadUserInfo(both);
		Assert.Contains("Facebook: load profile image large", Printed);
		Assert.Contains("Twitter: load profile image", Printed);
		Assert.Contains("Twitter: load background image", Printed);

		plugin.PostScreenshot(both);
		// The screenshot post is deferred, showing up only after the short wait.
		Assert.DoesNotContain("post image", Printed);
		Do("wait 0.02");
		Assert.Contains("Facebook: post image \"My app ScreehShot\" 480x800", Printed);
		Assert.Contains("Twitter: post My app ScreehShot with image 480x800", Printed);

		MobileSocialPlugin.Logout(both);
		Assert.Contains("Facebook: logout", Printed);
		Assert.Contains("Twitter: logout", Printed);
		// Logout also clears the Facebook logged-in flag.
		Assert.False(Singletone<SPFacebook>.instance.IsLoggedIn);
	}
}
