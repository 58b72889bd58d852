using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns a random prefab from inimigos every timeToSpaw seconds under the enemy container.
/// </summary>
public class Instanciador : MonoBehaviour
{
    /// <summary>
    /// Must hold at least one prefab; Random.Range on an empty array gives index 0 and fails.
    /// </summary>
    public GameObject[] inimigos; // lista de inimigos
    public GameObject inimigo; // Essa variavel pega o meu prefab
    public bool isSideSpawner; // Eu preciso doar o comportamento do instanciador da esquerda
    [SerializeField]
    private GameObject _enemyContainer;
    public bool isProgressive = true;


    bool isPlayerAlive = true;
    public float timeToStart = 0.2f;
    public float timeToSpaw = 4f;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("criarInimigo");
        if(isProgressive)
        {
            StartCoroutine("subirDificuldade");
        }
        
    }

    // Update is called once per frame
    void Update()
    {

    }


    IEnumerator criarInimigo() // corrotina - tempo
    {
        yield return new WaitForSeconds(timeToStart);
        // Nothing in this class sets isPlayerAlive to false, so spawning only stops when the
        // object is disabled or destroyed.
        while(isPlayerAlive == true)
        {
            GameObject meuNovoInimigo;
            if(isSideSpawner)
            {
                 // Side spawners drop within one unit either side of their own x; others use the
                 // fixed -4 to 4 band.
                 meuNovoInimigo = Instantiate(inimigos[Random.Range(0,inimigos.Length)], new Vector3(Random.Range(transform.position.x - 1, transform.position.x + 1), 
                transform.position.y, 0), transform.rotation);//cria um inimigo na posição atual
            }
			else
			{
				meuNovoInimigo = Instantiate(inimigos[Random.Range(0,inimigos.Length)], new Vector3(Random.Range(-4f, 4f), 
                transform.position.y, 0), transform.rotation);//cria um inimigo na posição atual
			}
            

            

            // Parenting to the container lets ContainerController raise the speed of this enemy.
            meuNovoInimigo.transform.parent = _enemyContainer.transform;
            yield return new WaitForSeconds(timeToSpaw);
        }
    }

    /// <summary>
    /// Every 5 seconds the interval drops by 0.5 while above 1; from 4 it reaches 1 after 30
    /// seconds and stays there.
    /// </summary>
    IEnumerator subirDificuldade()
    {
        while(true)
        {
            
            yield return new WaitForSeconds(5f);
            if(timeToSpaw > 1)
            {
                timeToSpaw -= 0.5f;
            }
        }
    }
}
