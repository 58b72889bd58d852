using UnityEngine;

/// <summary>
/// Explosion effect whose object is removed by calling morrer.
/// </summary>
public class Explosao : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	// Método para destuir a explosão da tela
	public void morrer()
	{
		// destruir a explosão
		 Destroy(this.gameObject);
	}
}
