/*
 * Holds the filter dialog for user stages. It has four radio choices (width, height, play, clear)
 * plus a set of selected icon ids, saved together as one underscore-joined string in PlayerPrefs.
 * Load runs on Play, or on the first property read: it stores the widgets' current indices once as
 * defaults, loads the saved choice (seeded from those defaults when absent) and pushes it into the
 * widgets. Settled saves the widget indices and changes scene to UserStage, Vatu closes without
 * saving, and CloseFinished raises SettledEvent only when the close followed Settled.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;

public class UserStageCategoryFilter : SimpleDialog
{
	private const string SaveKey = "UserStageCategoryFilter.SaveKey";
	private const string DefaultSaveKey = "UserStageCategoryFilter.DefaultSaveKey";
	
	/// <summary>
	/// Stores fields as "width_height_play_clear_icon..." under saveKey; e.g. Save(2,1,0,3,{5,7})
	/// writes "2_1_0_3_5_7" and Load reads icon back as {5,7}.
	/// </summary>
	private class SettingValue
	{
		private const string Splite = "_";
		
		private string saveKey = "UserStageCategoryFilter.DefaultValue.SaveKey";
		public int width;
		public int height;
		public int play;
		public int clear;
		public int[] icon;
		
		public SettingValue(string saveKey)
		{
			this.saveKey = saveKey;
		}
		
		/// <summary>
		/// Keeps an existing valid stored value; only when none exists does it copy settingValue
		/// into storage and read it back. A null settingValue leaves every field at its default.
		/// </summary>
		public SettingValue(string saveKey, SettingValue settingValue)
		{
			this.saveKey = saveKey;
			
			if(settingValue == null)
				return;
				
			if(Load())
				return;
			
			Save(settingValue.width, settingValue.height, settingValue.play, settingValue.clear, settingValue.icon);
			Load();
		}
		
		/// <summary>
		/// Once a value exists under the key, later arguments are ignored, so the first values ever
		/// passed stay stored.
		/// </summary>
		public SettingValue(string saveKey, int width, int height, int play, int clear, params int[] icon)
		{
			this.saveKey = saveKey;
			
			if(Load())
				return;
			
			Save(width, height, play, clear, icon);
			Load();
		}
		
		public void Save(SettingValue settingValue)
		{
			if(settingValue == null)
				return;
			
			Save(settingValue.width, settingValue.height, settingValue.play, settingValue.clear, settingValue.icon);
		}
		public void Save(int width, int height, int play, int clear, params int[] icon)
		{
			string saveValue = width + Splite + height + Splite + play + Splite + clear;
		
			// An empty or null icon set is written as a single 0, so Load reads it back as {0},
			// not as an empty array.
			if(icon == null || icon.Length <= 0)
			{
				saveValue += Splite + 0;
			}
			else
			{
				for(int i = 0, max = icon.Length; i < max; ++i)
				{
					saveValue += Splite + icon[i];
				}
			}
			
			Debug.Log("Save : " + saveValue);
			
			PlayerPrefs.SetString(saveKey, saveValue);
			PlayerPrefs.Save();
		}
		
		private bool Load()
		{
			string saveValue = PlayerPrefs.GetString(saveKey, string.Empty);
			
			Debug.Log("Load : " + saveValue);
				
			if(string.IsNullOrEmpty(saveValue))
				return false;
				
			// Load returns false unless at least five parts exist, so a string without an icon
			// part counts as missing; fields parsed before the shortfall keep their new values,
			// and a part that fails to parse becomes 0.
			string[] value = saveValue.Split(new string[]{Splite}, System.StringSplitOptions.None);
			int index = 0;
			
			if(value.Length <= index)
				return false;
			int.TryParse(value[index], out width);
			++index;
				
			if(value.Length <= index)
				return false;
			int.TryParse(value[index], out height);
			++index;
				
			if(value.Length <= index)
				return false;
			int.TryParse(value[index], out play);
			++index;
				
			if(value.Length <= index)
				return false;
			int.TryParse(value[index], out clear);
			++index;
				
			if(value.Length <= index)
				return false;
			
			int length = value.Length;
			icon = new int[length-index];
			for(int i = 0; index < length; ++index, ++i)
			{
				int.TryParse(value[index], out icon[i]);
			}
			
			return true;
		}
	}
	
	[SerializeField]
	private RadioText width;
	[SerializeField]
	private RadioText height;
	[SerializeField]
	private RadioText @try;
	[SerializeField]
	private RadioText clear;
	[SerializeField]
	private UserStageCategoryFilterIconManager icon;
	
	private SettingValue settingValue = null;
	private SettingValue defaultValue = null;
	
	public System.Action SettledEvent{get;set;}
	
	/// <summary>
	/// True from Settled until the close finishes, so CloseFinished knows whether to raise
	/// SettledEvent.
	/// </summary>
	private bool reset = false;
	private bool init = true;
	
	public int Width
	{
		get
		{
			// Init pushes the saved choice into the widgets before the first read, so the getter
			// reflects it.
			Init();
			
			return width == null ? 0 : width.Value;
		}
	}
	public int Height
	{
		get
		{
			Init();
			
			return height == null ? 0 : height.Value;
		}
	}
	public int Try
	{
		get
		{
			Init();
			
			return @try == null ? 0 : @try.Value;
		}
	}
	public int Clear
	{
		get
		{
			Init();
			
			return clear == null ? 0 : clear.Value;
		}
	}
	public int[] Icon
	{
		get
		{
			Init();
			
			if(icon == null)
				return null;
			
			List<int> temp = icon.SelectList();
			
			return temp == null ? null : temp.ToArray();
		}
	}
	
	private void Init()
	{
		if(!init)
			return;
			
		init = false;
		
		Load();
	}
	
	private void Load()
	{
		List<int> temp = icon == null ? null : icon.SelectList();
		
		// Defaults come from the widgets' indices at this moment, but only the first call ever
		// stores them; later calls read the stored defaults back.
		defaultValue = new SettingValue(DefaultSaveKey, width == null ? 0 : width.Index, height == null ? 0 : height.Index, @try == null ? 0 : @try.Index, clear == null ? 0 : clear.Index, temp == null ? null : temp.ToArray());
		settingValue = new SettingValue(SaveKey, defaultValue);
		
		if(width != null)
			width.SetIndex(settingValue.width);
		if(height != null)
			height.SetIndex(settingValue.height);
		if(@try != null)
			@try.SetIndex(settingValue.play);
		if(clear != null)
			clear.SetIndex(settingValue.clear);
		if(icon != null)
			icon.Set(settingValue.icon);
	}
	
	public override void Play ()
	{
		base.Play ();
		
		Load();
	}
	
	/// <summary>
	/// Restores the widgets to the stored defaults without saving; does nothing before the first
	/// Load.
	/// </summary>
	public void Reset()
	{
		if(defaultValue == null)
			return;
			
		if(width != null)
			width.SetIndex(defaultValue.width);
		if(height != null)
			height.SetIndex(defaultValue.height);
		if(@try != null)
			@try.SetIndex(defaultValue.play);
		if(clear != null)
			clear.SetIndex(defaultValue.clear);
		if(icon != null)
			icon.Set(defaultValue.icon);
	}
	
	public void Settled()
	{
		reset = true;
		
		if(settingValue != null)
		{
			List<int> temp = icon == null ? null : icon.SelectList();
			settingValue.Save(width == null ? 0 : width.Index, height == null ? 0 : height.Index, @try == null ? 0 : @try.Index, clear == null ? 0 : clear.Index, temp == null ? null : temp.ToArray());
			SceneManager.ChangeScene(SceneCache.CurrentDelete, null, null, SceneEffect.FadeOut, SceneEffect.FadeIn, new Scene[]{Scene.UserStage});
		}
		else
		{
			Close();
		}
	}
	
	public void Vatu()
	{
		reset = false;
		Close();
	}
	
	protected override void CloseFinished()
	{
		base.CloseFinished();
		
		if(reset && SettledEvent != null)
			SettledEvent();
			
		reset = false;
	}
}
