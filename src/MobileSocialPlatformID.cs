/// <summary>
/// A bit set, so one call can target both platforms.
/// </summary>
[System.Flags]
public enum MobileSocialPlatformID { FACEBOOK = 1, TWITTER = 2 }
