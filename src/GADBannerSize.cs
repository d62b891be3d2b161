/// <summary>
/// Ad banner sizes, numbered from 1 (BANNER) to 5 (MEDIUM_RECTANGLE).
/// </summary>
public enum GADBannerSize {
	BANNER = 1, 
	SMART_BANNER, 
	FULL_BANNER, 
	LEADERBOARD, 
	MEDIUM_RECTANGLE,
}
