using UnityEngine;

/// <summary>
/// Each member's integer value follows its position, with ENGLISH as 0.
/// </summary>
public enum Language //Перечисление ENUM
{
	ENGLISH,
	RUSSIAN,
	PORTUGUESE,
	SPANISH,
	FRENCH,
	INDONESIAN,
	GERMAN,
	ITALIAN,
	POLISH
}
