/*
 * Enums and constants for leaderboard time spans, achievement types and states, connection states,
 * collection types, gender, and numbered cloud slots.
 */
using UnityEngine;

public enum GPBoardTimeSpan { TIME_SPAN_DAILY = 0, TIME_SPAN_WEEKLY = 1, TIME_SPAN_ALL_TIME = 2 }

public enum GPAchievementType { TYPE_STANDARD = 0, TYPE_INCREMENTAL = 1 }

public enum GPAchievementState { STATE_UNLOCKED = 0, STATE_REVEALED = 1, STATE_HIDDEN = 2 }

public enum GPConnectionState { STATE_UNCONFIGURED = 0, STATE_DISCONNECTED = 1, STATE_CONNECTING = 2, STATE_CONNECTED = 3 }

public enum GPCollectionType {COLLECTION_PUBLIC = 0, COLLECTION_SOCIAL = 1}

/// <summary>
/// Numbering runs Female 0, Male 1, Unknown 2, not declaration order.
/// </summary>
public enum GoogleGenger {Unknown = 2, Male = 1, Female = 0}

/// <summary>
/// Integer slot indices 0 to 3.
/// </summary>
public static class GoogleCloudSlot
{
	public const int SLOT_0 = 0;
	public const int SLOT_1 = 1;
	public const int SLOT_2 = 2;
	public const int SLOT_3 = 3;
}
