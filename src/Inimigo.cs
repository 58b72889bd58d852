using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Falling enemy: moves down at speed, removes itself after timeToDestroy seconds or on any trigger
/// contact.
/// </summary>
public class Inimigo : MonoBehaviour
{
    public float speed = 10f;
    public float timeToDestroy = 3f;
    public int tipo;
    public GameObject explosao; 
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
       // Any trigger contact, not only the player, spawns the explosion and destroys this enemy.
       Instantiate(explosao, transform.position, Quaternion.identity);
       Destroy(this.gameObject);
    }

    /// <summary>
    /// Lifetime limit so enemies that leave the screen do not pile up.
    /// </summary>
    IEnumerator destroiInimigo()
    {
        yield return new WaitForSeconds(timeToDestroy);
       
        Destroy(this.gameObject);
    }
   public void matar()
    {
        Destroy(this.gameObject);
    }
}
