/*
 * Returns UI strings in Russian when the system language is Russian and in English otherwise. Each
 * TextItems value serves as an index into both arrays, so enum order and array order must match
 * entry for entry. Both arrays need an entry for every enum value.
 */
using UnityEngine;

/// <summary>
/// Gives a selected text, depended on the current platform language.
/// </summary>
public static class LocalizationManager
{
    #region PUBLIC METHODS

    public static string GetText(TextItems item)
    {
        // The language is read on every call, and every language other than Russian falls back to
        // English.
        return (Application.systemLanguage == SystemLanguage.Russian) ?
            ruText[(int)item] : engText[(int)item];
    }

    #endregion

    #region SHARED FIELDS

	/// <summary>
	/// Entries 20 and 23 are split over several lines with + but are one element each; the color
	/// tags are Unity rich text markup.
	/// </summary>
	public static readonly string[] engText =
	{
		"Tap to begin",										//  0
		"Loading...",										//  1
		"PAUSE",											//  2
		"RESUME",   										//  3
		"MENU",												//  4
		"SETTINGS",											//  5
		"Missions completed:",								//  6
		"Enemies killed:",									//  7
		"Civilian killed:",									//  8
		"Status:",											//  9
		"Good",												// 10
		"Evil",												// 11
		"Sound",											// 12
		"Music",    										// 13
		"WASTED",											// 14
		"You are dead, but you can try again!",				// 15
		"RESTART",											// 16
		"Objects found:",									// 17
		"Hidden objects found:",							// 18
		"BONUS",											// 19
		"Watch a <color=orange>short video</color> " +		// 20
		"to get a <color=orange>superhero-armor</color>!",
		"WATCH",											// 21
        "Internet connection required.",                    // 22
        "Tired of <color=orange>ads</color>? " +            // 23
        "You can always turn it <color=orange>off</color>!",
        "ARMOR IS SET!"                                     // 24
	};

	/// <summary>
	/// Must hold the same 25 entries in the same order as engText; a missing entry shifts every
	/// later string and makes the last item throw IndexOutOfRangeException.
	/// </summary>
	public static readonly string[] ruText =
	{
		"Нажмите чтобы продолжить",							//  0
		"Загрузка...",										//  1
		"ПАУЗА",											//  2
		"НАЗАД",   											//  3
		"МЕНЮ",												//  4
		"НАСТРОЙКИ",										//  5
		"Завершенные миссии:",								//  6
		"Врагов убито:",									//  7
		"Гражданских убито:",								//  8
		"Статус:",											//  9
		"Добрый",											// 10
		"Злой",												// 11
		"Звук",												// 12
		"Музыка",   										// 13
		"ПОТРАЧЕНО",										// 14
		"Вы мертвы, но можете попробовать снова!",			// 15
		"РЕСТАРТ",											// 16
		"Найдено объектов:",								// 17
		"Скрытых объектов найдено:",						// 18
		"Бонус",											// 19	
		"Вы можете получить супергеройскую " +				// 20
		"<color=orange>броню</color>, посмотрев " +
		"<color=orange>короткое видео</color>!",
		"СМОТРЕТЬ",											// 21
        "Необходимо подключение к интернету.",              // 22
        "Надоела <color=orange>реклама</color> внутри " +   // 23
        "приложения? Вы всегда можете её <color=orange>отключить</color>!",
        "БРОНЯ УСТАНОВЛЕНА!"                                // 24
	};

	/// <summary>
	/// Values are implicit, counting from 0; inserting one in the middle shifts every later index,
	/// so both arrays must change at the same position.
	/// </summary>
	public enum TextItems
	{
		TapToBegin			,
		Loading				,
		Pause				,
		Resume				,
		Menu				,
		Settings			,
		MissionsCompleted	,
		EnemiesKilled		,
		CivilianKilled		,
		Status				,
		Good				,
		Evil				,
		Sound				,
		Music				,
		Wasted				,
		PlayerKilled		,
		Restart				,
		HiddenObjects		,
		HiddenObjectsNotice	,
		Bonus				,
		ArmorPanelText		,
		WatchButton			,
        NoInternetText      ,
        NoAdsText           ,
        ArmorBonusNotice
	}

    #endregion
}
