using UnityEngine;

/// <summary>
/// The player's progress and settings on the "MapData" object, kept across scene loads: 3 maps of
/// 12 levels, the chosen food and the sound flags.
/// </summary>
public class ManageData : MonoBehaviour
{
	/// <summary>
	/// A fresh food's 0 is neither.
	/// </summary>
	public enum FoodState
	{
		EATED=1,
		FALLED=2
	}
	
	public class LevlelData
	{
		public string LevelName;
		/// <summary>
		/// 0 locked, 1 open, 2 pressed.
		/// </summary>
		public int State;
		/// <summary>
		/// The last run's stars; BestStar is the most any run earned.
		/// </summary>
		public int Star;
		public int BestStar;
		public int CurrentScore;
		public int BestScore;
	}
	
	public class MapInfo
	{
		public int StarGet;
		/// <summary>
		/// 0 locked, 1 unlocked but the unlock not yet shown, 2 shown.
		/// </summary>
		public int MapState;
		public LevlelData[] LD=new LevlelData[12];
	}
	
	public MapInfo[] Map=new MapInfo[3];
	public int CurrentMap=0;
	public int CurrentLevel=0;
	public int FoodType=1;
	public int EnableSound=1;
	public int EnableMusic=1;
	public int TotalStar=0;
	public int bRate=0;
	public int RateCount=0;
	
	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
		for (int i=0;i<3;i++)
		{
			Map[i]=new MapInfo();
			for (int j=0;j<12;j++)
			{
				Map[i].LD[j]=new LevlelData();
				Map[i].LD[j].LevelName=(i+1)+"-"+(j+1);
			}
		}
		Map[0].MapState=2;
		Map[0].LD[0].State=1;
	}
}
