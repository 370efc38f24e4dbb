/*
 * Reads input every frame to set a Rigidbody2D's velocity, turning the player around its Y axis
 * and setting animator flags. A ground flag allows one jump until the player touches an object
 * tagged Podloga. Spike and crystal triggers report to the level manager.
 */
using UnityEngine;

public class KretnjaPlayera : MonoBehaviour
{
    public Rigidbody2D Player;
    public float brzinaKretanja;
    public float brzinaSkoka;
    public Animator animator;
    public GameObject RespawnPoint;
    public LevelManagere Menadzer;

    public AudioSource collectKristal;
    public AudioSource jump;

    private bool NaPodu = true;

    void Pokret()
    {
        float smer = Input.GetAxis("Horizontal");
        float smerY = Input.GetAxis("Vertical");

        // When the vertical axis is negative, neither branch below runs, so velocity and hoda keep
        // their last values.
        if(smer == 0)
        {
            animator.SetBool("hoda",false);
        }
        // Za X tj horizontalan pravac kretanja
        if (smer < 0 && smerY >= 0)
        {
            rotirajPlayera(180);
            // Only x is replaced, so gravity and jumps keep their y.
            Player.velocity = new Vector2(brzinaKretanja * smer, Player.velocity.y);
            animator.SetBool("hoda", true);
        }
        else if (smer > 0 && smerY >= 0)
        {
            rotirajPlayera(0);
            Player.velocity = new Vector2(brzinaKretanja * smer, Player.velocity.y);
            animator.SetBool("hoda", true);
        }

        // Preskacanje igraca
        if (Input.GetButtonDown("Jump") && NaPodu)
        {
            jump.Play();
            // Vertical speed is brzinaSkoka squared, so 5 gives 25.
            Player.velocity = new Vector2(Player.velocity.x, brzinaSkoka * brzinaSkoka);
            animator.SetTrigger("skocio");
            NaPodu =false;

        }

    }

    void rotirajPlayera(float Koliko)
    {
        Player.transform.eulerAngles = new Vector3(0, Koliko, 0);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Spikes")
        {
            // Door triggers can replace RespawnPoint, so this uses the latest one.
            Player.transform.position = RespawnPoint.transform.position;
            Menadzer.IzgubioZivot();
        }

        // Ako smo uzeli kristal 
        if (collision.tag == "Kristal")
        {
            collectKristal.Play();
            Menadzer.UzeoKristal();
            // Destroying the crystal after counting stops a second pickup.
            Destroy(collision.gameObject);
        }

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Podloga")
        {
            NaPodu = true;
        }
    }
    void Start()
    {

    }
    void Update()
    {
        // glavna fja koja pokrece igraca
        Pokret();
    }


}
