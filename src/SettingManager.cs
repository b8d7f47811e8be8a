/*
 * Keeps master volume as a percentage in PlayerPrefs, defaulting to 100. It applies the volume as
 * a 0–1 fraction to the audio sources collected by Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingManager : MonoSingleton<SettingManager>
{
    AudioSource[] sources = null;
    public Slider slider;
    public Text volumeText;

    public void Init()
    {
        int v = PlayerPrefs.GetInt("VOLUME", 100);
        // Only sources present when Init runs are adjusted; before Init, SetVolume does nothing.
        sources = FindObjectsOfType<AudioSource>();
        SetVolume(v);
    }

    private void OnEnable()
    {
        int v = PlayerPrefs.GetInt("VOLUME", 100);
        slider.value = v;
        volumeText.text = v.ToString();
    }

    public void SetMasterVolume(float v)
    {
        int volume = (int)v;
        PlayerPrefs.SetInt("VOLUME", volume);
        volumeText.text = volume.ToString();
        SetVolume(volume);
    }

    private void SetVolume(int v)
    {
        if (sources != null)
        {
            foreach (var s in sources)
            {
                // A stored 75 becomes volume 0.75.
                s.volume = v / 100f;
            }
        }
    }
}
