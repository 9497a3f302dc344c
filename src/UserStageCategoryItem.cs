/*
 * A category tab: Set keeps the category data and sets the label, whose setter fits the side
 * sprites and background around the printed text; clicks forward the stored data to onClick.
 */
using UnityEngine;
using Cross;

[RequireComponent(typeof(UIButton))]
public class UserStageCategoryItem : MonoBehaviour 
{
	[SerializeField]
	private UILabel label;
	
	[SerializeField]
	private UISprite leftSprite;
	[SerializeField]
	private UISprite rightSprite;
	[SerializeField]
	private UISprite backgroundSprite;
	
	[SerializeField]
	private Vector2 space = default(Vector2);
	
	private Receiver.UserStageCategory.Data category;
	
	public System.Action<Receiver.UserStageCategory.Data> onClick;
	
	public string Label
	{
		get
		{
			if(label == null)
				return string.Empty;
			
			return label.text;
		}
		
		private set
		{
			// Without the label or either side sprite the tab disables itself and destroys its own
			// object.
			if(label == null || leftSprite == null || rightSprite == null)
			{
				enabled = false;
				GameObjectCustom.Destroy(gameObject);
				return;
			}
			
			label.text = value;
			
			// Side sprites sit at plus and minus half the printed size plus space; e.g. printed
			// width 100 and space.x 10 put them at -60 and 60 and make the background 120 wide.
			Vector2 sizeHalf = label.printedSize * 0.5f + space;
			
			leftSprite.transform.SetLocalPositionX(-sizeHalf.x);
			rightSprite.transform.SetLocalPositionX(sizeHalf.x);
			
			backgroundSprite.SetDimensions((int)(rightSprite.transform.localPosition.x - leftSprite.transform.localPosition.x), (int)backgroundSprite.DrawingSize().y);
		}
	}
	
	public Vector2 Size
	{
		get
		{
			if(backgroundSprite == null)
			{
				return Vector2.zero;
			}
			
			return backgroundSprite.DrawingSize();
		}
	}
	
	public int Id
	{
		get
		{
			// -1 until Set is given a category.
			if(category == null)
				return -1;
			
			return category.id;
		}
	}
	
	public void Set(Receiver.UserStageCategory.Data category)
	{
		if(category == null)
			return;
		
		this.category = category;
		
		Label = category.name;
	}
	
	public void OnClick()
	{
		if(onClick != null)
			onClick(category);
	}
	
	public bool CompareCategoryData(UserStageCategory category)
	{
		if(category == null || this.category == null)
			return false;
		
		return category.CompareCategoryData(this.category);
	}
}
