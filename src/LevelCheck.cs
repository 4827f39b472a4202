/*
 * Drives one level button of a map. Start reads the record for gd.CurrentMap and the inspector-set
 * level, resolves the normal, click and lock sprite indices plus four star-rank sprites,
 * subscribes to RecvClick's JointMes, and applies the saved State and BestStar. On an unlocked
 * button (State 1), message 100 starts that level and message 1 highlights or resets it; on a
 * locked one (State 0), message 1 plays the lock animation.
 */
using UnityEngine;

public class LevelCheck : MonoBehaviour
{
	private void Start()
	{
		GameObject gob = GameObject.Find("MapData");
		this.gd = (gob.GetComponent(typeof(ManageData)) as ManageData);
		// The public map field is overwritten with gd.CurrentMap, so only the level field set in
		// the inspector selects the record.
		this.map = this.gd.CurrentMap;
		this.Ld = this.gd.Map[this.map].LD[this.level];
		gob = GameObject.Find("Main Camera");
		this.sps = (gob.GetComponent(typeof(SplashScreen)) as SplashScreen);
		gob = GameObject.Find("ManSound");
		this.sd = (gob.GetComponent(typeof(Sound)) as Sound);
		this.LevelSprite = (base.GetComponent(typeof(exSprite)) as exSprite);
		this.NormalIndex = this.LevelSprite.atlas.GetIndexByName(this.NormalName);
		this.LockIndex = this.LevelSprite.atlas.GetIndexByName(this.LockName);
		this.ClickIndex = this.LevelSprite.atlas.GetIndexByName(this.ClickName);
		this.StarSprite = (base.transform.Find("LevelRank").GetComponent(typeof(exSprite)) as exSprite);
		for (int i = 0; i < 4; i++)
		{
			this.starIndex[i] = this.StarSprite.atlas.GetIndexByName(this.starName[i]);
		}
		gob = GameObject.Find("RecvClick");
		this.rt = (gob.GetComponent(typeof(RecvTouch)) as RecvTouch);
		this.rt.JointMes += this.JointMessage;
		this.SetState(this.Ld.State);
		this.SetStar(this.Ld.BestStar);
	}

	public void JointMessage(GameObject src, int Mesid, Vector3 pos)
	{
		if (src == base.gameObject && Mesid == 100)
		{
			if (this.Ld.State == 1)
			{
				this.LevelSprite.SetSprite(this.LevelSprite.atlas, this.ClickIndex, false);
				// Map 0, level 0 opens the intro scene instead of fading straight into the level.
				if (this.gd.CurrentMap == 0 && this.level == 0)
				{
					Application.LoadLevel("intro");
					return;
				}
				this.sd.StopPlay("start");
				this.sps.levelToLoad = this.Ld.LevelName;
				this.gd.CurrentLevel = this.level;
				this.sps.StartFade();
				return;
			}
		}
		else if (Mesid == 1)
		{
			// Only State 1 reacts to message 1; a State 2 button shows the click sprite but
			// ignores both messages.
			if (this.Ld.State == 1)
			{
				if (src == base.gameObject)
				{
					if (this.LevelSprite.index != this.ClickIndex)
					{
						this.sd.PlaySource("button", false, 1);
						this.LevelSprite.SetSprite(this.LevelSprite.atlas, this.ClickIndex, false);
						return;
					}
				}
				else
				{
					if (this.LevelSprite.index != this.NormalIndex)
					{
						this.LevelSprite.SetSprite(this.LevelSprite.atlas, this.NormalIndex, false);
						return;
					}
				}
			}
			else if (this.Ld.State == 0 && src == base.gameObject)
			{
				GameObject lockAnimal = base.transform.Find("LockAnimal").gameObject;
				if (lockAnimal != null)
				{
					exSpriteAnimation exSpriteAnimation = lockAnimal.GetComponent(typeof(exSpriteAnimation)) as exSpriteAnimation;
					// The animation starts only when it isn't already playing, so repeated
					// messages don't restart it.
					if (!exSpriteAnimation.IsPlaying(string.Empty))
					{
						exSpriteAnimation.PlayDefault();
					}
				}
			}
		}
	}

	public void SetStar(int starcount)
	{
		// starcount 0 to 3 picks one of the four star sprites; any other value leaves the sprite
		// unchanged.
		if (starcount >= 0 && starcount <= 3)
		{
			this.StarSprite.SetSprite(this.StarSprite.atlas, this.starIndex[starcount], false);
		}
	}

	/// <summary>
	/// State 0 shows the lock sprite and leaves LockAnimal visible; states 1 and 2 hide LockAnimal;
	/// any other value changes nothing.
	/// </summary>
	public void SetState(int state)
	{
		if (state == 0)
		{
			this.LevelSprite.SetSprite(this.LevelSprite.atlas, this.LockIndex, false);
			return;
		}
		if (state == 1)
		{
			this.LevelSprite.SetSprite(this.LevelSprite.atlas, this.NormalIndex, false);
			GameObject lockAnimal = base.transform.Find("LockAnimal").gameObject;
			if (lockAnimal != null)
			{
				lockAnimal.active = false;
			}
		}
		else if (state == 2)
		{
			this.LevelSprite.SetSprite(this.LevelSprite.atlas, this.ClickIndex, false);
			GameObject lockAnimal = base.transform.Find("LockAnimal").gameObject;
			if (lockAnimal != null)
			{
				lockAnimal.active = false;
			}
		}
	}

	private void Update()
	{
	}

	public string NormalName;

	public string ClickName;

	public string LockName;

	public int level;

	public int map;

	private ManageData.LevlelData Ld;

	private int NormalIndex;

	private int ClickIndex;

	private int LockIndex;

	private exSprite LevelSprite;

	private exSprite StarSprite;

	/// <summary>
	/// One sprite name per star count from 0 to 3; Start looks up all four, so each must name a
	/// sprite in the atlas.
	/// </summary>
	public string[] starName = new string[4];

	private int[] starIndex = new int[4];

	private RecvTouch rt;

	private SplashScreen sps;

	private ManageData gd;

	private Sound sd;
}
