using UnityEngine;

public class PlayerRotation : MonoBehaviour
{
    public float velocidade = 8f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Constant clockwise spin at velocidade degrees per second.
        transform.Rotate(new Vector3(0, 0, -1) * Time.deltaTime * velocidade);
    }
}
