/*
 * Acts as a door that opens when the level manager's crystal count equals ZaOtlkucavanje. Update
 * swaps the sprite. A Player-tagged collider that enters is moved to the next section, the camera
 * is moved, and the respawn point is replaced. A count of 9 also loads Credits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SkriptaVrata : MonoBehaviour
{
    public int ZaOtlkucavanje;
    public LevelManagere Menadzer;
    public SpriteRenderer Slika;
    public Sprite novaSlika;

    public GameObject sledecaSekcija;
    public GameObject kameraPozicija;
    public Camera kamera;
    public KretnjaPlayera player;
    public GameObject novoRespawnMesto;
    
    void Start()
    {
       
    }

 public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && Menadzer.BrojKristala == ZaOtlkucavanje)
        {
            if(Menadzer.BrojKristala == 9)
            {
                SceneManager.LoadScene("Credits");
            }
            // Any exception here is caught and ignored, so an unassigned reference skips the
            // remaining steps silently.
            try
            {
                collision.transform.position = sledecaSekcija.transform.position;
                kamera.transform.position = kameraPozicija.transform.position;
                player.RespawnPoint = novoRespawnMesto;
            }
            catch { }
        }

    }

    // Update is called once per frame
    void Update()
    {
        if(Menadzer.BrojKristala == ZaOtlkucavanje)
        {
            // The sprite is never set back, so it stays swapped.
            Slika.sprite = novaSlika;
        }
    }
}
