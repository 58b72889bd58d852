using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Comet controlled by the player; health drives animation, speed and the stage read by Terra.
/// </summary>
public class Player : MonoBehaviour
{

	public float velocidade = 10f;
	public float tempoCauda = 30f;
	public float tempoCauda2 = 40f;
	[SerializeField]
	private int vida = 20;// associar a porcetagem de progresso (jogo)a cauda do cometa
	public Animator meuAnimator, minhaCaudaAnimada;
  
    public int stage;
	private AudioSource meuAudio;
    // Start is called before the first frame update
   
   void Start()
    {
       meuAudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        calcularMovimento();
    }


    public void calcularMovimento()
    {
        // o valor que eu coletar desses eixos
        // vai determinar a velocidade que eu me movimento nele
        float eixoX = Input.GetAxis("Horizontal");
        float eixoY = Input.GetAxis("Vertical");

        // Portugol - Se 
        if(transform.position.x >= 4.4f && eixoX > 0 )
        {

        } 
        else
        {
            if(transform.position.x <= -4.4f && eixoX < 0)
            {

            }
            else
            {
                Vector3 vectorDirecao = new Vector3(eixoX, 0, 0);
                transform.Translate(vectorDirecao * velocidade * Time.deltaTime);
            }
        }

        if(transform.position.y >= 0f && eixoY > 0)
        {
            
        }
        else
        {
            if(transform.position.y <= -8f && eixoY < 0)
            {

            }
            else
            {
                Vector3 vectorDirecao = new Vector3(0, eixoY, 0);
                transform.Translate(vectorDirecao * velocidade * Time.deltaTime);
            }
        }
       
        

       
    }

    private void OnTriggerEnter2D(Collider2D collision) {
		meuAudio.Play();
		// o que acontece a cada vez que o inimigo colide com o player
       if(collision.tag == "inimigoFraco")
		{
			// Weak, medium and strong enemies cost 1, 2 and 3 health; the sound plays for every
			// trigger.
			vida -= 1;
			
		}
		if(collision.tag == "inimigoMedio")
		{
			vida -= 2;
			
		}
		if(collision.tag == "inimigoForte")
		{
			vida -= 3;
			
		}
        if(collision.tag == "inimigoMortal")
        {
            // Mortal enemies end the game at once, regardless of health.
            SceneManager.LoadScene(4); // chama a cena de game over 
        }
       

		// next mudanças do estagio 
		if(vida < 15 && vida > 10)
		{
			 meuAnimator.SetInteger("marcaAnim", 1);
			 velocidade = 11f;
             stage = 1;
             
		}
		
		if(vida < 9 && vida > 0)
		{
			 meuAnimator.SetInteger("marcaAnim", 2);
			 velocidade = 12f;
             stage = 2;
             
		}

        // Game over once health is used up: at 0 or below.
        if(vida <= 0)
        {
            Debug.Log("GameOver");
            SceneManager.LoadScene(4);
        }
    }

   
}
