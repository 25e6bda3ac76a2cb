/*
 * Declares three integer-backed enums for level types, click errors and status bar behaviour; the
 * level-type values are numbered from 1.
 */
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLevelType
	{
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	};

	public enum CBClickError
	{
		UriInvalid = 0,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	};

	public enum CBStatusBarBehavior
	{
		Ignore = 0,
		RespectButtons,
		Respect
	};

}
