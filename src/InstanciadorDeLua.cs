using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns a single moon prefab after timeToStart seconds, with no loop.
/// </summary>
public class InstanciadorDeLua : MonoBehaviour
{
    public GameObject inimigo; // Essa variavel pega o meu prefab
    [SerializeField]
    private GameObject _enemyContainer;
    bool isPlayerAlive = true;
    public float timeToStart = 8f;
    public float timeToSpaw = 4f;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("criarInimigo");
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Runs once: waits, spawns one object at a random x in -2 to 2, then waits and ends.
    /// </summary>
    IEnumerator criarInimigo() // corrotina - tempo
    {
        yield return new WaitForSeconds(timeToStart);
        
            
            
            // Not parented to the enemy container, so difficulty speed-ups do not affect it.
            Instantiate(inimigo, new Vector3(Random.Range(-2f, 2f), 
                transform.position.y, 0), transform.rotation);//cria um inimigo na posição atual
            
            
            yield return new WaitForSeconds(timeToSpaw);
            
        
    }
}
