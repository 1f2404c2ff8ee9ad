using UnityEngine;
using System;

public class Achievements : MonoBehaviour
{
	public string achievementsStrOption_Name;	// Name for achivements field of playerPrefs
	public string blockedLevelsOption_Name;		// Name for blockedlevels field of playerPrefs
	public string completedOption_Name;			// Name for completed levels field of playerPrefs
	public string showWinnerScreenOption_Name;	// Name for showWinnerScreen field of playerPrefs

	private const int countLevels = 150;	
	private string achievementsStr;					// achievements string
	private string[] achievementsStrArray;				// achievements array 


	void Start()
	{
	}

	void Awake()
	{
		if( PlayerPrefs.HasKey( achievementsStrOption_Name ) ) achievementsStr = PlayerPrefs.GetString( achievementsStrOption_Name );		

		achievementsStrArray = new string[achievementsStr.Length];	
		for( int i = 0; i < achievementsStr.Length; i++ ) achievementsStrArray[i] = achievementsStr[i] + "";	// String To Array
	}

	// Get achievement for number one level
	public int GetAchievement( int numLevel )
	{
		return int.Parse( achievementsStr[ numLevel - 1 ] + "" );
	}

	// Save achievement to the string field of playerPrefs
	public void SaveAchievements( int numLevel, int achievement )
	{
		achievementsStrArray[ numLevel - 1 ] = achievement + "";
		achievementsStr = String.Join( "", achievementsStrArray );	// Array To Str
		
		// Save to playerPrefs
		if( PlayerPrefs.HasKey( achievementsStrOption_Name ) )
		{
			PlayerPrefs.SetString( achievementsStrOption_Name, achievementsStr );
			PlayerPrefs.Save();
		}
	}

	// Get achievementsStr
	public string GetAchievementsStr()
	{
		return achievementsStr;
	}		

	// Open blocked levels
	public void OpenBlockedLevels()
	{
		int blockedLevels = -1;
		if( PlayerPrefs.HasKey( blockedLevelsOption_Name ) ) blockedLevels = PlayerPrefs.GetInt( blockedLevelsOption_Name );

		switch ( blockedLevels )
		{
		case 0:
			OpenLevel( 24, 0 );	// Open level 25 if levels 1 to 24 have 2, 3, 4 or 5 stars
			break;
		case 1:
			OpenLevel( 49, 1 );	// Open level 50 if levels 1 to 49 have 2, 3, 4 or 5 stars
			break;
		case 2:
			OpenLevel( 74, 2 );	// Open level 75 if levels 1 to 74 have 2, 3, 4 or 5 stars
			break;
		case 3:
			OpenLevel( 99, 3 );	// Open level 100 if levels 1 to 99 have 2, 3, 4 or 5 stars
			break;
		case 4:
			OpenLevel( 124, 4 );	// Open level 125 if levels 1 to 124 have 2, 3, 4 or 5 stars
			break;
		case 5:
			OpenLevel( 149, 5 );	// Open level 150 if levels 1 to 149 have 2, 3, 4 or 5 stars
			break;
		case 6:
			if( PlayerPrefs.HasKey( completedOption_Name ) )	// will be needed to retrieve the information to award.
			{
				PlayerPrefs.SetInt( completedOption_Name, 1 );
				PlayerPrefs.Save();
			}
			if( PlayerPrefs.HasKey( showWinnerScreenOption_Name ) && PlayerPrefs.GetInt( showWinnerScreenOption_Name ) == 0 )
			{
				PlayerPrefs.SetInt( showWinnerScreenOption_Name, 1 );
				PlayerPrefs.Save();
			}
			break;
		}
	}
	
	// Open the level after completedLevels when all previous levels are completed
	public void OpenLevel( int completedLevels, int flagCompleted  )
	{
		int numBlockedLevels = -1;
		if( PlayerPrefs.HasKey( blockedLevelsOption_Name ) ) numBlockedLevels = PlayerPrefs.GetInt( blockedLevelsOption_Name );

		int countCompletedLevels = 0;
		for( int i = 0; i < completedLevels; i ++ )
		{
			if( 2 <= int.Parse( achievementsStrArray[i] ) && int.Parse( achievementsStrArray[i]) <= 5 )
				countCompletedLevels++;			
		}

		if( countCompletedLevels == completedLevels && numBlockedLevels == flagCompleted )
		{
			SaveAchievements( completedLevels + 1, 0 );
			numBlockedLevels = flagCompleted + 1;
			
			if( PlayerPrefs.HasKey( blockedLevelsOption_Name ) )
			{
				PlayerPrefs.SetInt( blockedLevelsOption_Name, numBlockedLevels );
				PlayerPrefs.Save();
			}
		}		
	}	
}
