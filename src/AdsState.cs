using UnityEngine;

public class AdsState : MonoBehaviour
{
	public string permanentDisableAdsOption_Name;	// Name for permanentDisableAds field of playerPrefs

	void Start()
	{
		LoadOptionAdsState();	// Load option ads state
	}

	// Load option ads state
	private void LoadOptionAdsState()
	{	
		int optionState = 0;
		if( PlayerPrefs.HasKey( permanentDisableAdsOption_Name ) )
			optionState = PlayerPrefs.GetInt( permanentDisableAdsOption_Name );
		
		if( optionState == 0 ) 
		{
			GameObject.Find("ButtonAds").GetComponent<ButtonGeneric>().ChangeTex( true );
		}
		else if( optionState == 1 ) 
		{
			GameObject.Find("ButtonAds").GetComponent<ButtonGeneric>().ChangeTex( false );
		}	
	}

	// Set off ads state
	public void SetAdsStateOff()
	{
		GameObject.Find("ButtonAds").GetComponent<ButtonGeneric>().ChangeTex( false );
	}
}
