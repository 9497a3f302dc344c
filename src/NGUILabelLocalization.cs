using UnityEngine;

using Cross;

/// <summary>
/// Shows jpText on its UILabel when Country is JP and usText otherwise. Setting Country
/// re-localizes the live labels.
/// </summary>
public class NGUILabelLocalization : MonoBehaviour
{
	private static CountryCode country = CountryCode.Default;

	[SerializeField] string jpText = string.Empty;
	[SerializeField] string usText = string.Empty;

	public static CountryCode Country
	{
		get { return country; }
		set
		{
			country = value;
			foreach (NGUILabelLocalization localization in FindObjectsOfType<NGUILabelLocalization>()) {
				localization.Localize();
			}
		}
	}

	void OnEnable()
	{
		Localize();
	}

	void Localize()
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null) {
			label.text = country == CountryCode.JP ? jpText : usText;
		}
	}
}
