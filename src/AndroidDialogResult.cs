/*
 * Result codes for an Android dialog, values zero through five.
 */
using UnityEngine;

	public enum AndroidDialogResult
	{
		YES = 0, 
		NO = 1,
		RATED = 2,
		REMIND = 3,
		DECLINED = 4,		
		CLOSED = 5
	}
