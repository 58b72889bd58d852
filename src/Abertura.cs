using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene buttons for the opening screen; callMenu here loads build index 0, while Menu.callMenu
/// loads index 1.
/// </summary>
public class Abertura : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	 public void callMenu()
    {
        SceneManager.LoadScene(0);
    }
    
    public void callAbertura()
    {
    }
     public void callGame()
    {
        SceneManager.LoadScene(3); // chama o game play 
    }
}
