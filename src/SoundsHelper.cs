using UnityEngine;

public class SoundsHelper
{
	private const string SoundEnabledKey = "Sound Enabled";

	private static SoundsHelper instance;

	public static SoundsHelper Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SoundsHelper();
			}
			return instance;
		}
	}

	private SoundsHelper()
	{
		// Applies the stored choice once per run.
		AudioListener.volume = GetSoundEnabled() ? 1 : 0;
	}

	// Sound is on until the player turns it off.
	public bool GetSoundEnabled()
	{
		return PlayerPrefs.GetInt(SoundEnabledKey, 1) == 1;
	}

	public void SetSoundEnabled(bool enabled)
	{
		PlayerPrefs.SetInt(SoundEnabledKey, enabled ? 1 : 0);
		AudioListener.volume = enabled ? 1 : 0;
	}
}
