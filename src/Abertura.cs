using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene buttons for the opening screen; callMenu loads the menu at build index 1, as Menu.callMenu does.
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
        SceneManager.LoadScene(1);
    }
    
    public void callAbertura()
    {
    }
     public void callGame()
    {
        SceneManager.LoadScene(3); // chama o game play 
    }
}
