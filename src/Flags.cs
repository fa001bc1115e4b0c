/*
 * Holds escape-game progress as boolean flags on a Unity component and stores them in PlayerPrefs.
 * Each flag property's setter assigns its backing field and then calls Save, which rewrites every
 * flag and both 25-entry item arrays as 0 or 1 under fixed keys. Load reads the keys back,
 * treating a missing key as false, and writes the backing fields directly so loading triggers no
 * Save. Changing an element of getItem or useItem is stored only when Save next runs.
 */
using UnityEngine;

public class Flags : MonoBehaviour
{
	bool _first;
	/// <summary>
	/// Every flag property has this shape: one assignment calls Save, which rewrites all fourteen
	/// flags and fifty item entries, not just the changed value.
	/// </summary>
	public bool first
	{
		get
		{
			return _first;
		}
		set
		{
			_first = value;
			Save();
		}
	}
	bool _doorOpened;
	public bool doorOpened
	{
		get
		{
			return _doorOpened;
		}
		set
		{
			_doorOpened = value;
			Save();
		}
	}
	bool _freezed;
	public bool freezed
	{
		get
		{
			return _freezed;
		}
		set
		{
			_freezed = value;
			Save();
		}
	}
	bool _safeUnlocked;
	public bool safeUnlocked
	{
		get
		{
			return _safeUnlocked;
		}
		set
		{
			_safeUnlocked = value;
			Save();
		}
	}
	bool _drawerBUnlocked;
	public bool drawerBUnlocked
	{
		get
		{
			return _drawerBUnlocked;
		}
		set
		{
			_drawerBUnlocked = value;
			Save();
		}
	}
	bool _numberlockBattery;
	public bool numberlockBattery
	{
		get
		{
			return _numberlockBattery;
		}
		set
		{
			_numberlockBattery = value;
			Save();
		}
	}
	bool _doorAUnlocked;
	public bool doorAUnlocked
	{
		get
		{
			return _doorAUnlocked;
		}
		set
		{
			_doorAUnlocked = value;
			Save();
		}
	}
	bool _iceKeyUnlocked;
	public bool iceKeyUnlocked
	{
		get
		{
			return _iceKeyUnlocked;
		}
		set
		{
			_iceKeyUnlocked = value;
			Save();
		}
	}
	bool _waxMelted;
	public bool waxMelted
	{
		get
		{
			return _waxMelted;
		}
		set
		{
			_waxMelted = value;
			Save();
		}
	}
	bool _hclAdded;
	public bool hclAdded
	{
		get
		{
			return _hclAdded;
		}
		set
		{
			_hclAdded = value;
			Save();
		}
	}
	bool _iceMelted;
	public bool iceMelted
	{
		get
		{
			return _iceMelted;
		}
		set
		{
			_iceMelted = value;
			Save();
		}
	}
	bool _onceDrawerBUnlocked;
	public bool onceDrawerBUnlocked
	{
		get
		{
			return _onceDrawerBUnlocked;
		}
		set
		{
			_onceDrawerBUnlocked = value;
			Save();
		}
	}
	bool _panelRemoved;
	public bool panelRemoved
	{
		get
		{
			return _panelRemoved;
		}
		set
		{
			_panelRemoved = value;
			Save();
		}
	}
	bool _batteryDied;
	public bool batteryDied
	{
		get
		{
			return _batteryDied;
		}
		set
		{
			_batteryDied = value;
			Save();
		}
	}
	/// <summary>
	/// Valid indexes are 0 to 24, because Save and Load loop exactly 25 times. If these arrays are
	/// made shorter, those loops throw IndexOutOfRangeException; if they are made longer, the extra
	/// entries are never stored.
	/// </summary>
	public bool[] getItem = new bool[25];
	public bool[] useItem = new bool[25];

	/// <summary>
	/// Writes through PlayerPrefs.SetInt only; PlayerPrefs.Save is not called here.
	/// </summary>
	public void Save(){
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_FIRST", BoolToInt(first));
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_DOOR_OPENED", BoolToInt(doorOpened));
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_FREEZED", BoolToInt(freezed));
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_SAFE_UNLOCKED", BoolToInt(safeUnlocked));
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_DRAWER_B_UNLOCKED", BoolToInt(drawerBUnlocked));
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_NUMBERLOCK_BATTERY", BoolToInt(numberlockBattery));
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_DOOR_A_UNLOCKED", BoolToInt(doorAUnlocked));
		// Load reads this same key text, so the two must stay identical or the stored value is no
		// longer found.
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_ICK_KEY_UNLOCKED", BoolToInt(iceKeyUnlocked));
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_WAX_MELTED", BoolToInt(waxMelted));
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_HCL_ADDED", BoolToInt(hclAdded));
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_ICE_MELTED", BoolToInt(iceMelted));
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_ONCE_DRAWER_B_UNLOCKED", BoolToInt(onceDrawerBUnlocked));
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_PANEL_REMOVED", BoolToInt(panelRemoved));
		PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_BATTERY_DIED", BoolToInt(batteryDied));
		
		// Keys get the index appended, so i = 3 writes CHEMICALROOMESCAPE_FLAGS_GET_ITEM_3 and
		// CHEMICALROOMESCAPE_FLAGS_USE_ITEM_3.
		for(int i = 0; i < 25; i++)
		{
			PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_GET_ITEM_" + i, BoolToInt(getItem[i]));
			PlayerPrefs.SetInt("CHEMICALROOMESCAPE_FLAGS_USE_ITEM_" + i, BoolToInt(useItem[i]));
		}
	}
	
	/// <summary>
	/// Sets backing fields instead of properties, so restoring fourteen flags causes no calls to
	/// Save. An absent key falls back to 0, which reads as false.
	/// </summary>
	public void Load(){
		_first = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_FIRST", 0));
		_doorOpened = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_DOOR_OPENED", 0));
		_freezed = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_FREEZED", 0));
		_safeUnlocked = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_SAFE_UNLOCKED", 0));
		_drawerBUnlocked = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_DRAWER_B_UNLOCKED", 0));
		_numberlockBattery = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_NUMBERLOCK_BATTERY", 0));
		_doorAUnlocked = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_DOOR_A_UNLOCKED", 0));
		_iceKeyUnlocked = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_ICK_KEY_UNLOCKED", 0));
		_waxMelted = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_WAX_MELTED", 0));
		_hclAdded = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_HCL_ADDED", 0));
		_iceMelted = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_ICE_MELTED", 0));
		_onceDrawerBUnlocked = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_ONCE_DRAWER_B_UNLOCKED", 0));
		_panelRemoved = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_PANEL_REMOVED", 0));
		_batteryDied = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_BATTERY_DIED", 0));
		
		// Overwrites the existing arrays in place, so they must already hold at least 25 elements.
		for(int i = 0; i < 25; i++)
		{
			getItem[i] = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_GET_ITEM_" + i, 0));
			useItem[i] = IntToBool(PlayerPrefs.GetInt("CHEMICALROOMESCAPE_FLAGS_USE_ITEM_" + i, 0));
		}
	}
	
	/// <summary>
	/// Maps true to 1 and false to 0, the only values Save ever writes.
	/// </summary>
	int BoolToInt(bool b)
	{
		if(b)
			return 1;
		else
			return 0;
	}
	
	/// <summary>
	/// Only exactly 1 reads as true; any other stored value, such as 2 or -1, reads as false.
	/// </summary>
	bool IntToBool(int v)
	{
		return (v == 1);
	}
}
