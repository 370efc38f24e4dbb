/*
 * Waits five seconds after the scene starts, then loads the scene at build index 0 through a
 * coroutine started in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditsSCript : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(Izlaz());
    }

    IEnumerator Izlaz()
    {
        yield return new WaitForSeconds(5);
        SceneManager.LoadScene(0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
