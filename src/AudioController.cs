using UnityEngine;

public class AudioController : MonoBehaviour
{
    private AudioSource minhaAudio;
    public AudioClip _trilha;
	public AudioClip _trilha2;
    public AudioClip _efeitoColisao;
	public AudioClip _efeito;
    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object and its clips alive across scene loads.
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
