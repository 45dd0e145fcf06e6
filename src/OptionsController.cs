/*
 * Adjusts music and SFX volume in steps of 0.2 within 0 to 1, pushes each change to the audio
 * controllers, and shows each level as up to five active bands. PlayerPrefs holds one minus the
 * volume, so a missing key, read as 0, means full volume. OnEnable reads the values, and OnDisable
 * writes them back and asks the controllers to reload.
 */
using UnityEngine;

public class OptionsController : MonoBehaviour 
{
	public GameObject[] bandsMusic;
	public GameObject[] bandsSFX;

	public float volS;
	public float volM;

	public void AddMusic()
	{	

		volM = Mathf.Clamp01(volM + 0.2f);
		FindObjectOfType<GAMEMusicController>().ForceUpdateVolume(volM);
	}

	public void AddSFX()
	{
		volS = Mathf.Clamp01(volS + 0.2f);
		FindObjectOfType<GAMESfxController>().ForceUpdateVolume(volS);
	}

	public void SubMusic()
	{
		volM = Mathf.Clamp01(volM - 0.2f);
		FindObjectOfType<GAMEMusicController>().ForceUpdateVolume(volM);
	}
	
	public void SubSFX()
	{
		volS = Mathf.Clamp01(volS - 0.2f);
		FindObjectOfType<GAMESfxController>().ForceUpdateVolume(volS);
	}

	void Start()
	{
		OnEnable();
	}

	void OnEnable()
	{
		volS = 1 - PlayerPrefs.GetFloat("VolumeSFX");
		volM = 1 - PlayerPrefs.GetFloat("VolumeMusic");
	}

	void Update()
	{
		for(int i=0; i<5; i++)
			bandsMusic[i].SetActive(i < Mathf.Round(volM * 5));
		for(int i=0; i<5; i++)
			bandsSFX[i].SetActive(i < Mathf.Round(volS * 5));
	}

	void OnDisable()
	{
		PlayerPrefs.SetFloat("VolumeSFX", 1 - volS);
		PlayerPrefs.SetFloat("VolumeMusic", 1 - volM);
		PlayerPrefs.Save();

		FindObjectOfType<GAMESfxController>().SendMessage("Start");
		FindObjectOfType<GAMEMusicController>().SendMessage("UpdateVolume");
	}
}
