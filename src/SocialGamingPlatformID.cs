public enum SocialGamingPlatformID { GOOGLE_PLAY }
