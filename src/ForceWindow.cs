using UnityEngine;

public class ForceWindow : MonoBehaviour
{
    private void Awake() {
        // Window is 90% of screen height with a 1:1.8 width ratio; a 1080 px screen gives 540 x
        // 972, windowed.
        int altura = (int)Mathf.Round(Screen.height * 0.9f);
        Screen.SetResolution((int)Mathf.Round(altura/1.8f), altura, false);
    }
}
