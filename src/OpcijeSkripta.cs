/*
 * Fills a resolution dropdown from the screen's supported resolutions and syncs the quality
 * dropdown at Start. Public handlers then apply choices by the selected dropdown index. The
 * rezolucije array is cached so those indices map back to the same entries used to build the
 * options.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OpcijeSkripta : MonoBehaviour
{
    public Dropdown dropdownRezolucije;
    public Dropdown dropdownKvalitet;
    private Resolution[] rezolucije;
    public AudioSource Audio;

    void Start()
    {
        postaviRezolucije();
        
    }

    public void PostaviRezoulciju(int indexKojiStigo)
    {
        // The index is taken as a position in dropdownRezolucije, whose options follow
        // rezolucije's order. The current fullscreen state is kept.
        Resolution rezolucija = rezolucije[indexKojiStigo];
        Screen.SetResolution(rezolucija.width,rezolucija.height,Screen.fullScreen);
    }

    public void kvalitet(int indexKojiStigo)
    {
        QualitySettings.SetQualityLevel(indexKojiStigo);
    }

    void postaviRezolucije()
    {
        dropdownKvalitet.value = QualitySettings.GetQualityLevel();

        int trenutnaRezolucijaIndex = 0; 
        rezolucije = Screen.resolutions;
        dropdownRezolucije.ClearOptions();
        List<string> opcije = new List<string>();

        for (int i = 0; i < rezolucije.Length; i++)
        {
            string rezolucija = rezolucije[i].width + " X " + rezolucije[i].height;
            opcije.Add(rezolucija);

            // Width and height must both match. With no match the dropdown stays at index 0. With
            // several matches, such as one size at different refresh rates, the last match wins.
            if (rezolucije[i].width == Screen.currentResolution.width)
            {
                if (rezolucije[i].height == Screen.currentResolution.height)
                {
                    trenutnaRezolucijaIndex = i;
                }
            }
        }
        dropdownRezolucije.AddOptions(opcije);
        dropdownRezolucije.value = trenutnaRezolucijaIndex;
        // Updates the visible caption to the new selection.
        dropdownRezolucije.RefreshShownValue();
    }

    public void Loaduj(int naKojiLvl)
    {
        Audio.Play();
        SceneManager.LoadScene(naKojiLvl);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
