/*
 * Drifts downward each frame and, when something tagged Player enters its trigger, loads an ending
 * scene chosen by the stage the referenced Player has reached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Terra : MonoBehaviour
{
    public float velocidade = 1f;
    public Player player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.down * Time.deltaTime * velocidade);
    }

    public void OnTriggerEnter2D(Collider2D collision) 
    {
        if(collision.tag == "Player")
        {
            int stage = player.stage;

            if(stage == 0)
            {
                SceneManager.LoadScene(8);
                
            }
            if(stage == 1)
            {
                
                // The integer Random.Range excludes its maximum, so this loads scene 6 or 7, never
                // 8.
                SceneManager.LoadScene(Random.Range(6,8)); 
            }
            if(stage == 2)
            {
                
                SceneManager.LoadScene(5); 
            }
        }

    }
}
