/*
 * Page marker for PivotMove. All markers share the static selection delegate, so selection(n)
 * enlarges and colours the marker for page n and returns the rest to their base look. A click is
 * ignored while the carousel is not Admit, or within Span seconds of the marker's creation or last
 * click. Otherwise it highlights its page and asks PivotMove to move there.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PivotMovePoint : MonoBehaviour {

	[SerializeField] UISprite sprite = null;

	PivotMove pivotMove; 

	int page = 0;

	Vector2 dimensions;

	[SerializeField] Vector2 scale = new Vector2(1.1f, 1.1f);

	[SerializeField] Color onColor = new Color();

	[SerializeField] Color offColor = new Color();

	const float Span = 1;

	float time = 0;

	public static System.Action<int> selection = null;

	private void Init()
	{
		if (Application.isPlaying) {
			return;
		}
		if (sprite == null) {
			sprite = gameObject.GetComponent<UISprite>();
		}
	}
	
	private void OnValidate()
	{
		if (Application.isPlaying) {
			return;
		}
		Init();
	}

	// Use this for initialization
	void Start () 
	{
		if (Application.isPlaying) {
			selection += Selection;
		}
		else {
			Init();
		}
	}

	void OnDestroy ()
	{
		// A destroyed marker leaves the shared delegate, so it keeps no handler of a marker gone.
		if (Application.isPlaying) {
			selection -= Selection;
		}
	}
	
	void Update () 
	{
		if (Application.isPlaying && Span > time) {
			time += Time.deltaTime;
		}
	}

	public void Set(PivotMove pivotMove, int currentPage, int myPage)
	{
		this.pivotMove = pivotMove;
		page = myPage;

		// The highlight is applied at once, since the marker joins selection only when Start runs.
		Selection(currentPage);	
	}

	private void OnClick()
	{
		if (pivotMove == null || !pivotMove.Admit) {
			return;
		}
		if (Span > time) {
			return;
		}
		time = 0;
		selection(page);
		pivotMove.MoveFromPage(page);
	}

	private void Selection(int page)
	{
		if (sprite == null) {
			return;
		}
		// The base size is read once, so repeated highlighting never compounds the enlargement.
		if (dimensions == default(Vector2)) {
			dimensions = new Vector2(sprite.drawingDimensions.z - sprite.drawingDimensions.x, sprite.drawingDimensions.w - sprite.drawingDimensions.y);
		}
		if (this.page == page) {
			sprite.color = onColor;
			sprite.SetDimensions((int)(dimensions.x * scale.x), (int)(dimensions.y * scale.y));
		}
		else {
			sprite.color = offColor;
			sprite.SetDimensions((int)dimensions.x, (int)dimensions.y);
		}
	}
}
