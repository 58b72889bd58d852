/*
 * Slides this UI element right each frame and, after tempo_de_GameEnd seconds, switches on the
 * _terra object and switches off the spawners object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIAsteroide : MonoBehaviour
{
    public Image asteroid;
    public RectTransform meuRectTransform;
    public float velocidade = 4f;
    public Player meuPlayer;

    public float tempo_de_GameEnd = 60f;

	public GameObject spawners, _terra;
    // Start is called before the first frame update
    void Start()
    {

        // The RectTransform is fetched here, replacing any value set in the Inspector.
        meuRectTransform = GetComponent<RectTransform>();
        StartCoroutine("tempoDeJogo");
    }

    // Update is called once per frame
    void Update()
    {
        meuRectTransform.Translate(Vector3.right* Time.deltaTime * velocidade);
    }

	IEnumerator tempoDeJogo()
	{
		// With the defaults the element travels about 4 × 60 = 240 units before this switch.
		yield return new WaitForSeconds(tempo_de_GameEnd);
		_terra.SetActive(true);
		spawners.SetActive(false);
	}
}
