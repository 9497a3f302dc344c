/*
 * Fills one stage card from a server record and opens the stage preview when clicked. Set hides
 * the card for a null record; otherwise it writes localized labels, sizes the rating bar and sets
 * the status, drawn as text plus a background color. Status is read back from the record's
 * deleteFlg. OnClick rebuilds a Stage from the record's problem string and switches to the
 * StageView scene only when the result has at least one line.
 */
using UnityEngine;

public class ProduceStageIndex : MonoBehaviour
{
	#region Variable
	/// <summary>
	/// Values mirror deleteFlg from the server record; None is returned only when no record is set.
	/// </summary>
	public enum StatusType
	{
		None        = -1,
		Publication = 0,
		Private     = 1,
		Editing     = 2,
	}
	#region Private
	[SerializeField]
	UILabel noLabel;
	
	[SerializeField]
	UILabel dateLabel;
	
	[SerializeField]
	UILabel gridLabel;
	
	[SerializeField]
	UISprite rateSprite;
	
	[SerializeField]
	UILabel favoritLabel;

	[SerializeField]
	UILabel playLabel;
	
	[SerializeField]
	UILabel clearLabel;

	[SerializeField]
	UILabel statusLabel;
	
	[SerializeField]
	UISprite statusBackground;
	Receiver.ProduceStage.Data stage;
	#endregion
	#endregion
	public void Set(Receiver.ProduceStage.Data stage) {
		this.stage = stage;
		if (stage == null) {
			if (this.gameObject.activeSelf) {
				this.gameObject.SetActive(false);
			}
			return ;
		}

		if (!this.gameObject.activeSelf) {
			this.gameObject.SetActive(true);
		}

		bool japanese = Utility.Japanese;

		Vector2 rateSize = Cross.NGUIUtility.DrawingSize(rateSprite);
		// Rating bar width is the sprite height times the rating, with negative ratings clamped to
		// 0, e.g. height 20 and rating 3 give a 60 by 20 bar, and rating -1 gives 0 by 20.
		Cross.Point rateStarSize = new Cross.Point((int)(rateSize.y * (stage.rating < 0 ? 0 : stage.rating)), (int)rateSize.y);

		noLabel.text        =  "No." + stage.stageNo;
		dateLabel.text      = (japanese ? "日付" : "Date"         ) + " : " + stage.insertDate;
		gridLabel.text      = (japanese ? "ステージ" : "Stage"    ) + " : " + stage.stageW + "x" + stage.stageH;
		rateSprite.SetDimensions(rateStarSize.x, rateStarSize.y);
		favoritLabel.text   = "x" + stage.favorites;
		playLabel.text      = (japanese ? "プレイ" : "Play"       ) + " : " + stage.playCount;
		clearLabel.text     = (japanese ? "クリア" : "Clear"      ) + " : " + stage.clearCount;
		Status              = (StatusType)(stage.deleteFlg);

	}
	
	public StatusType Status {
		get {
			if(stage == null) {
				return StatusType.None;
			}
			return (StatusType)stage.deleteFlg;
		}
		private set {
			string text = string.Empty;
			Color c = Color.white;
			// A deleteFlg outside 0 to 2 matches no case, leaving empty text on a white
			// background.
			switch(value) {
			case StatusType.Publication:
				text = Utility.Japanese ? "公開" : "Public";
				c = new Color(0.9764f, 0.545f, 0.2039f);
				break;
			case StatusType.Private:
				text = Utility.Japanese ? "非公開" : "Hidden";
				c = new Color(0.5254f, 0.5254f, 0.5254f);
				break;
			case StatusType.Editing:
				text = "編集中";
				c = Color.yellow;
				break;
			}

			if(statusLabel != null) { 
				statusLabel.text = text;
			}
			
			if(statusBackground != null) {
				statusBackground.color = c;
			}
		}
	}
	
	#region Public
	public void OnClick()
	{
		if (this.stage == null || string.IsNullOrEmpty(this.stage.problem)) {
			return ;
		}
		Stage match = StageData.Deserialize(stage.stageId, stage.PublicStatus, false, false, false, 0.0f, 0, string.Empty, stage.problem);
		if (match == null || match.LineCount <= 0) {
			return ;
		}
		StageViewManager.Stage = match;
		SceneManager.ChangeScene(SceneCache.None, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn, Scene.StageView);
		return ;
	}
	#endregion
}
