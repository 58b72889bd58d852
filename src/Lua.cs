using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Falling moon: moves down at speed and is removed after timeToDestroy; contact only logs a
/// message.
/// </summary>
public class Lua : MonoBehaviour
{
    public float speed = 10f;
    public float timeToDestroy = 3f;
    public int tipo;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("destroiInimigo");
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.down* speed * Time.deltaTime);
    }

    // Método que detecta colisão
     private void OnTriggerEnter2D(Collider2D collision) {
        Debug.Log("Colidiu com a lua GAMEOVER");
    }

    IEnumerator destroiInimigo()
    {
        yield return new WaitForSeconds(timeToDestroy);
       
        Destroy(this.gameObject);
    }

   
}
