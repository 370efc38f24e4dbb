using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelManagere : MonoBehaviour
{
    public Text TextZivota;
    public int Zivoti = 3;
    public int BrojKristala;
    // Start is called before the first frame update
    void Start()
    {
        

    }

    public void IzgubioZivot()
    {
        // The menu loads only when the count drops below zero. Starting from 3, the fourth spike
        // hit ends the game.
        Zivoti--;
        if (Zivoti < 0)
        {
            Umro();
        }
    }

    public void Umro()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void UzeoKristal()
    {
        BrojKristala++;
        
    }
    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame, so any change to Zivoti shows without an extra call.
        TextZivota.text = "X " + Zivoti;
    }
}
