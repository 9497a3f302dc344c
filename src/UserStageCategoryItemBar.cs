/*
 * A bar that slides under the selected category item: Set starts Move on every Update, or hides
 * the bar and stops it when given null.
 */
using UnityEngine;
using Cross;

public class UserStageCategoryItemBar : MonoBehaviour 
{
	[SerializeField]
	private UISprite sprite;
	[SerializeField]
	private float speed;
	
	private UserStageCategoryItem item;
	
	private System.Action update;
	
	public void Set(UserStageCategoryItem item)
	{
		this.item = item;
		
		if(item == null)
		{
			if(gameObject.activeSelf)
				gameObject.SetActive(false);
			
			update = null;
			return;
		}
		
		if(!gameObject.activeSelf)
			gameObject.SetActive(true);
		
		update = Move;
	}
	
	private void Update()
	{
		if(update == null)
			return;
		
		update();
	}
	
	private void Move()
	{
		if(item == null || sprite == null)
			return;
		
		float distance = item.transform.localPosition.x - transform.localPosition.x;
		float direction = distance > 0 ? 1 : -1;
		
		if(speed > 0)
		{
			Vector2 size = sprite.DrawingSize();
			// Width changes in equal steps so it reaches the item's width on arrival; e.g.
			// distance 100 at speed 10 takes 10 frames, and a 50 width difference grows by 5 per
			// frame.
			float sizeSpeed = (item.Size.x - size.x) / (distance / speed * direction);
			sprite.SetDimensions((int)(size.x + sizeSpeed), (int)size.y);
		}
		
		transform.AddLocalPositionX(speed * direction);	
		// Within one step of the target the bar snaps to it, takes the item's width and stops
		// updating.
		if(speed >= Mathf.Abs(item.transform.localPosition.x - transform.localPosition.x))
		{
			update = null;
			
			transform.SetLocalPositionX(item.transform.localPosition.x);
			
			Vector2 size = sprite.DrawingSize();
			sprite.SetDimensions((int)item.Size.x, (int)size.y);
		}
	}
}
