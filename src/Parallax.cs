using UnityEngine;

/// <summary>
/// Scrolling background that wraps back to the top.
/// </summary>
public class Parallax : MonoBehaviour
{
    private float velocidade = 3f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // FixedUpdate is called 50 times per second
    void FixedUpdate()
    {
        transform.Translate(Vector3.down * Time.deltaTime * velocidade);
        // Once below -19.25 it jumps to 57.84, a 77.09 unit loop; changing one value needs the
        // other matched.
        if(transform.position.y <= -19.25)
        {
            transform.position = new Vector3(transform.position.x, 57.84f, transform.position.z);
        }
    }
}
