/*
 * Shows one user stage in a list: Set activates the row and assigns every property, whose setters
 * update the labels and sprites. A click records an analytics event tagged with the category,
 * selects the user stage by id and changes scene to Stage.
 */
using UnityEngine;
using Cross;
using Cross.Android.Analytics;

[ExecuteInEditMode()]
public class UserStageIndex : MonoBehaviour
{
	[SerializeField]
	private UILabel numberLabel;
	[SerializeField]
	private UISprite iconSprite;
	[SerializeField]
	private UISprite rateSprite;
	[SerializeField]
	private UISprite countrySprite;
	[SerializeField]
	private UISprite favoriteSprite;
	[SerializeField]
	private UISprite checkSprite;
	[SerializeField]
	private UISprite pickupSprite;
	[SerializeField]
	private UILabel nameLabel;
	[SerializeField]
	private UILabel levelLabel;
	[SerializeField]
	private UILabel playLabel;

	[SerializeField]
	private GameObject size;
	
	private int number;
	private int id;
	private string level;
	private float rate;
	private string play;
	private int icon;
	private string country;
	private string name;
	private bool favorite;
	private bool check;
	private bool pickup;
	
	public int Number
	{
		get
		{
			return number;
		}
		
		private set
		{
			number = value;
			
			if(numberLabel != null)
				numberLabel.text = number.ToString();
		}
	}
	public string Level
	{
		get
		{
			return level;
		}
		
		private set
		{
			level = value;
			if(levelLabel != null)
			{
				levelLabel.text = string.Empty;
				
				// Utility.Japanese picks the prefix language; the level string is appended after
				// the prefix.
				if(Utility.Japanese)
				{
					levelLabel.text = "ステージ : ";
				}
				else
				{
					levelLabel.text = "Stage : ";
				}
					
				levelLabel.text += level;
			}
		}
	}
	public float Rate
	{
		get
		{
			return rate;
		}
		
		private set
		{
			rate = value;
			if (rateSprite != null)
			{
				Vector2 size = rateSprite.DrawingSize();
				// The rate sprite keeps its height and becomes height × rate wide, with negatives
				// as 0; e.g. height 20 and rate 3 give 60 by 20.
				Point dimensions = new Point((int)(size.y * (rate < 0 ? 0 : rate)), (int)size.y);
				rateSprite.SetDimensions(dimensions.x, dimensions.y);
			}
		}
	}
	public string Play
	{
		get
		{
			return play;
		}
		
		private set
		{
			play = value;
			if(playLabel != null)
				playLabel.text = "Play : " + play;
		}
	}
	public string Name
	{
		get
		{
			return name;
		}
		
		private set
		{
			name = value;
			if(nameLabel != null)
			{
				nameLabel.text = name;
			}
		}
	}
	public int Icon
	{
		get
		{
			return icon;
		}
		
		private set
		{
			icon = value;
			if(iconSprite != null)
			{
				// Falls back to "user_icon_1" when the atlas has no sprite for this icon.
				if(iconSprite.atlas.GetSprite("user_icon_" + icon) == null)
				{
					iconSprite.spriteName = "user_icon_" + 1;
				}
				else
				{
					iconSprite.spriteName = "user_icon_" + icon;
				}
			}
		}
	}
	public string Country
	{
		get
		{
			return country;
		}
		
		private set
		{
		// A null or empty country hides the flag and returns before storing, so Country keeps its
		// earlier value.
		if(string.IsNullOrEmpty(value))
		{
			if(countrySprite != null && countrySprite.gameObject.activeSelf)
				countrySprite.gameObject.SetActive(false);
			
			return;
		}
			// The upper-cased code is looked up as a sprite name; a code with no sprite hides the
			// flag.
			country = value.ToUpper();
			if(countrySprite != null)
			{
				if(countrySprite.atlas.GetSprite(country) == null)
				{
					if(countrySprite.gameObject.activeSelf)
						countrySprite.gameObject.SetActive(false);
				}
				else
				{
					countrySprite.spriteName = country;
					
					if(!countrySprite.gameObject.activeSelf)
						countrySprite.gameObject.SetActive(true);
				}
			}
		}
	}
	public bool Favorite
	{
		get
		{
			return favorite;
		}
		
		private set
		{
			favorite = value;
			// The sprite is toggled only when its active state differs from the new value.
			if(favorite != favoriteSprite.gameObject.activeSelf)
				favoriteSprite.gameObject.SetActive(favorite);
		}
	}
	public bool Check
	{
		get
		{
			return check;
		}
		
		private set
		{
			check = value;
			if(checkSprite != null && check != checkSprite.gameObject.activeSelf)
				checkSprite.gameObject.SetActive(check);
		}
	}
	public bool Pickup
	{
		get
		{
			return pickup;
		}
		
		private set
		{
			pickup = value;
			if(pickupSprite != null && pickup != pickupSprite.gameObject.activeSelf)
				pickupSprite.gameObject.SetActive(pickup);
		}
	}
	public Vector2 Size
	{
		get
		{
			if(size == null)
				return Vector2.zero;
			
			// Size is the local scale of the size object, zero when none is assigned.
			return size.transform.localScale;
		}
	}
	
	public string Category
	{
		get;private set;
	}
	
	/// <summary>
	/// rate is an int here and widens to the float Rate; id has no property and is kept for
	/// OnClick.
	/// </summary>
	public void Set(int number, int id, string name, string level, int rate, string play, int icon, string country, bool favorite, bool check, bool pickup, string category)
	{
		if(!gameObject.activeSelf)
			gameObject.SetActive(true);
		
		this.Number = number;
		this.id = id;
		this.Name = name;
		this.Level = level;
		this.Rate = rate;
		this.Play = play;
		this.Icon = icon;
		this.Country = country;
		this.Favorite = favorite;
		this.Check = check;
		this.Pickup = pickup;
		this.Category = category;
	}
	
	public void OnClick()
	{
		// Category is the string given to the last Set.
		AnalyticsManager.TrackEvent("UserStageSelect", "Select", "UserStageSelect_" + Category, 1);
		StageManager.SelectStage(StageManager.StageType.User, id);
		SceneManager.ChangeScene(SceneCache.None, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn, new Scene[]{Scene.Stage});
	}
}
