/*
 * Speeds up the enemies parented to this object: after inicioDaDificuldade seconds, and then every
 * tempoParaDificultar seconds, each child's Inimigo speed rises by incremento_de_velocidade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ContainerController : MonoBehaviour
{
	public float inicioDaDificuldade = 3f;
	public float tempoParaDificultar = 3f;
	public float incremento_de_velocidade = 1f;
    public Instanciador spawner1, spawner2, spawner3;
    // Start is called before the first frame update
    void Start()
    {
		StartCoroutine("ajusteVelocidade");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
	public void controladorDeTempo()
	{
		
	}

	IEnumerator ajusteVelocidade()
    {
	yield return new WaitForSeconds(inicioDaDificuldade);	
		while(true){
			
			// Only enemies present at a tick gain speed, so with the defaults one alive at both 3
			// s and 6 s gains 2.
			int total = transform.childCount;
			if(total > 0){
				for(int i = 0; i < total; i++){
					transform.GetChild(i).gameObject.GetComponent<Inimigo>().speed += incremento_de_velocidade;
				}
			}
			yield return new WaitForSeconds(tempoParaDificultar);
		}
	}
}
