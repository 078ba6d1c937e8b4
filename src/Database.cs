/*
 * Holds game-wide settings and balance tables as static fields, so any script can read or change
 * them without an instance. The constants give the table sizes: price_world and reward_world each
 * have LEVEL_COUNT (16) entries, and price_car and price_base each have VEHICLE_COUNT (45). An
 * index that is in range for a constant is therefore in range for its arrays. The values here are
 * starting defaults; this class contains no code that saves or loads them.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Database : MonoBehaviour {
	
	/// <summary>
	/// Upper value meant for coinMultiplier, which starts at 0. This class does not clamp it.
	/// </summary>
	public const int MAX_COINMULTIPLIER = 10;
	public const int LEVEL_COUNT = 16;
	public const int VEHICLE_COUNT = 45;
	
	/////////////////////////////////////////////////////////////////
	///////////////////// Static Variables ////////////////////
	public static bool firstTimer = false; // If first time play
	public static bool useGUIInput = true;
	public static bool isTestBuild = false;
	public static bool againstGhost = false;
	public static bool isVibrate = true;
	
	public static bool adEnabled = true;
	public static bool adRemoved = false;
	public static bool notAdPlace = false;
	public static bool ignoreStopper = false;
	public static bool isBattle = true;
	public static bool isSFXon = true;
	
	public static RaceMode racemode = RaceMode.Single;
    public static MultiplayerMode multiplayerMode = MultiplayerMode.RANDOM_MODE;
    public static int matchCost = 500;
    public static int winReward = 250;
	
	public static int adsReward = 500;
	public static string AdsZoneID;
	
	public static float musicVolume = 0.8f;
	
	/// <summary>
	/// Starts false; nothing in this class sets it.
	/// </summary>
	public static bool dataLoaded = false;
	
	public static CONTROL control;
	
	public static bool isReturned = false;
	
	public static int rateCount = 0;
	public static int playCount = 0;
	public static int retryCount = 0;
	
	public static int coinMultiplier = 0;
	
	public static string roomTemp = string.Empty;
    
    public static int region = 4;

    /// <summary>
    /// One price per level, indexes 0 to 15, and index 0 costs nothing. The prices do not rise
    /// steadily: price_world[8] is 12000 while its neighbours are 10000 and 8000.
    /// </summary>
    public static int[] price_world = {0, 2000, 5000, 8000, 10000, 10000, 10000, 10000, 12000, 8000, 10000, 10000, 10000, 10000, 10000, 10000};
    /// <summary>
    /// One reward per level, rising from 10000 to 42000. For example, reward_world[3] is 17000.
    /// </summary>
    public static int[] reward_world = { 10000, 12000, 15000, 17000, 20000, 22000, 24000, 26000, 28000, 30000, 32000, 34000, 36000, 38000, 40000, 42000 };
    /// <summary>
    /// Index i lines up with price_base[i]. For example, index 12 costs 50000 coins and has a
    /// price_base of 200.
    /// </summary>
    public static int[] price_car = {
                                        0, 6000, 16000, 14000, 20000, 7000, 9000, 12000, 22000, 28000, 
                                        10000, 32000, 50000, 0, 8000, 36000, 0, 34000, 0, 24000, 
                                        0, 20000, 40000, 12000, 38000, 0, 26000, 52000, 25000, 0, 
                                        0, 26000, 0, 14000, 18000, 0, 15000, 20000, 16000, 0,
                                        0, 0, 12000, 15000, 0
                                    }; //0 if not buyable by coins
    public static int[] price_base = {120, 120, 180, 120, 150, 120, 150, 150, 200, 200,
                                        130, 200, 200, 120, 130, 200, 180, 200, 120, 150,
                                        140, 140, 160, 140, 200, 180, 160, 200, 130, 120,
                                        120, 150, 150, 140, 130, 140, 130, 140, 130, 140,
                                        150, 150, 120, 130, 220};

    /// <summary>
    /// Six ascending values, so an index must stay between 0 and 5.
    /// </summary>
    public static float[] coin_pitch = { 1.15f, 1.36f, 1.48f, 1.74f, 2.0f, 2.37f };
		
	public static void InitAdmob()
	{	
	}

	public static void DestroyAdmob()
	{	

	}

	public static void ShowInterstitials()
	{
		
	}
	
	public static void ShowAds()
	{

	}

	public static void HideAllAds()
	{
		
	}
	
	public static void ShowAllAds(){
	
	}
	
	public static void HideAds()
	{
		
	}
}
