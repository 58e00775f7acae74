/*
 * Tracks level progress: LevelsDone persists in PlayerPrefs and is created as 1 on first read,
 * while currentIndex is kept in memory only.
 */
using UnityEngine;
using com.VelteRel;

/// <summary>
/// Класс управляет прохождением уровней
/// </summary>
public static class LevelsManager 
{
	private static int _currentIndex;
    public static int NumberOfMaps = 38;
    public static CurrencyType CurrentCurrency;
	public static int LevelsDone
	{
		get 
		{
			if(!PlayerPrefs.HasKey("LevelsDone"))
				PlayerPrefs.SetInt("LevelsDone",1);
			return PlayerPrefs.GetInt("LevelsDone");
		}
		set{ PlayerPrefs.SetInt("LevelsDone",value);}
	}
	
	public static int currentIndex
	{
		get
		{ 
			return _currentIndex; 
		}
		set
		{
			// Values above NumberOfMaps wrap to 1, so setting 39 stores 1.
			_currentIndex = value > NumberOfMaps ? 1 : value;
		}
	}
}
