using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuSkripta : MonoBehaviour
{
    public AudioSource Audio;

    /// <summary>
    /// Application.Quit has no effect in the editor.
    /// </summary>
    public void Izlaz()
    {
        Audio.Play();
        Application.Quit();
    }

    /// <summary>
    /// The index is the scene's position in the build settings.
    /// </summary>
    public void Loaduj(int naKojiLvl)
    {
        Audio.Play();
        SceneManager.LoadScene(naKojiLvl);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
