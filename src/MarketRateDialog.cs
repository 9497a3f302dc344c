/*
 * Asks the player to rate the app after a set number of calls, keeping its state in PlayerPrefs
 * under keys built from key so several dialogs stay apart. Each RateOnMarket call adds one to
 * Counter while RateViewFlag is on and, with auto set, tries Open. Open shows the Japanese or
 * English dialog once Counter reaches span. The three dialog buttons name the handlers below:
 * Positive and Neutral turn the flag off for good, and Negative restarts the count.
 */
using UnityEngine;
using Cross;
using Cross.Android;


public class MarketRateDialog : MonoBehaviour
{

	[SerializeField] int span;
	[SerializeField] bool onEnable = false;

	[SerializeField] bool auto = false;

	[SerializeField] bool @default = false;

	[SerializeField] AlertDialog.Paramater jpDialog;
	[SerializeField] AlertDialog.Paramater usDialog;

	[SerializeField] string url = string.Empty;	
	[SerializeField] string key = string.Empty;

	string rateViewFlagKey = string.Empty;
	string counterKey = string.Empty;

    /// <summary>
    /// Awake runs before OnEnable, so the keys exist before an OnEnable-driven RateOnMarket reads
    /// them.
    /// </summary>
    private void Awake() {
        rateViewFlagKey = "MarketRateDialog.rateViewFlagKey." + key;
        counterKey = "MarketRateDialog.counterKey." + key;
    }

	private void OnEnable()
	{
		if (onEnable) {
			RateOnMarket();
		}
	}

	private void OnValidate()
	{
		// Ticking default in the Inspector refills both dialogs with the stock texts once, then
		// clears itself.
		if (!@default) {
			return;
		}
		@default = false;
		Set();
	}

	private void Set()
	{
		if (Application.isPlaying) {
			return;
		}
	
		jpDialog = new AlertDialog.Paramater(R.drawable.none, "レビューのお願い", "今後も無料でアップデートできるように"
			+ "当アプリに☆評価のご協力お願いします。",
              new AlertDialog.Paramater.Button("はい", gameObject, "Positive"),
              new AlertDialog.Paramater.Button("いいえ", gameObject, "Neutral"),
              new AlertDialog.Paramater.Button("あとで", gameObject, "Negative"));
		
		usDialog = new AlertDialog.Paramater(R.drawable.none, "Request for review", "Please rate this application and help us to continue developing free games.",
             new AlertDialog.Paramater.Button("Yes", gameObject, "Positive"),
             new AlertDialog.Paramater.Button("No", gameObject, "Neutral"),
             new AlertDialog.Paramater.Button("Later", gameObject, "Negative"));

	}

	public bool RateViewFlag {
		get {
			// A missing entry reads as 1, so the prompt stays on until a button turns it off.
			return PlayerPrefs.GetInt(rateViewFlagKey, 1) == 1;
		}

		set {
			PlayerPrefs.SetInt(rateViewFlagKey, value ? 1 : 0);
            PlayerPrefs.Save();
		}
	}

	public int Counter {
		get {
			return PlayerPrefs.GetInt(counterKey, 0);
		}

		set {
			PlayerPrefs.SetInt(counterKey, value);
            PlayerPrefs.Save();
		}
	}

	public void RateOnMarket()
	{
		if (!RateViewFlag) {
			return;
		}
		Counter++;
		if (auto) {
			Open();
		}
	}

	public void Open()
	{
		// With span 3, the first two calls leave Counter at 1 and 2 and return here; the third
		// shows the dialog.
		if (Counter < span) {
			return;
		}
		if (Utility.Japanese) {
			if (jpDialog != null) {
				AlertDialog.Show(jpDialog);
			}
		}
		else {
			if (usDialog != null) {
				AlertDialog.Show(usDialog);
			}
		}
	}

	private void Positive(string value)
	{
		RateViewFlag = false;
		try {
			// The flag is already cleared, and any exception from opening the URL is swallowed.
			Application.OpenURL(url);
		}
		catch {
		}
	}

	private void Neutral(string value)
	{
		RateViewFlag = false;
	}

	private void Negative(string value)
	{
		// Later keeps the flag on but makes the player wait another span calls.
		Counter = 0;
	}
}
