/*
 * Checks the game's scripts on this engine, first one script at a time on hand-made objects, then
 * whole games built by Cenas. Every test starts from SceneManager.Reset, through the constructor
 * or through Cenas.Iniciar. Each test advances time with Time.Run, whose seconds become frames of
 * 0.02 s. A script's Awake and Start run in the first of those frames, and the same frame already
 * runs its updates.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in engine's scene is shared state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Scripts on objects built by hand.
public class ScriptsTestes
{
    public ScriptsTestes() => SceneManager.Reset();

    /// <summary>
    /// A bare object named after the script, at the origin and without a collider.
    /// </summary>
    static T Novo<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    [Fact]
    public void ParallaxDesceOFundoEVoltaAoTopo()
    {
        var fundo = Novo<Parallax>().transform;
        Time.Run(1);
        // 1 s is 50 frames, every one of them moving the background, so -3 means 0.06 a frame.
        Assert.Equal(-3, fundo.position.y, 3);
        fundo.position = new Vector3(0, -19.2f, 0);
        Time.Run(Time.deltaTime);
        Assert.Equal(57.84f, fundo.position.y);
    }

    [Fact]
    public void PlayerRotationGiraNoSentidoHorario()
    {
        var rotacao = Novo<PlayerRotation>();
        Time.Run(2);
        // Clockwise turning is negative z; unwrapped angles let 2 s of velocidade degrees a second
        // compare as they are.
        Assert.Equal(-2 * rotacao.velocidade, rotacao.transform.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void ForceWindowAjustaAJanela()
    {
        Novo<ForceWindow>();
        Time.Run(Time.deltaTime);
        // One frame is enough, since the size is set as ForceWindow starts.
        Assert.Equal((540, 972), (Screen.width, Screen.height));
    }

    [Fact]
    public void AudioControllerFicaAoCarregarOutraCena()
    {
        var musica = Novo<AudioController>().gameObject;
        var outro = new GameObject("outro");
        Time.Run(Time.deltaTime);
        // The load happens at the end of the next frame, which removes every root object not
        // marked kept, such as outro.
        SceneManager.LoadScene(1);
        Time.Run(Time.deltaTime);
        Assert.True(musica.activeInHierarchy);
        Assert.False(outro.activeInHierarchy);
    }
}

// The scenes as play/ builds them.
public class JogoTestes
{
    static int Cena => SceneManager.GetActiveScene().buildIndex;
    static Player cometa => Cenas.cometa;
    /// <summary>
    /// The first spawner's array, which is the same array all three spawners were given.
    /// </summary>
    static GameObject[] Inimigos => Cenas.spawners.transform.GetChild(0).GetComponent<Instanciador>().inimigos;

    static void Jogo(bool cometaForaDoCaminho = false)
    {
        Cenas.Iniciar();
        // The load asked for by callGame happens at the end of that frame, so the game's objects
        // exist but none of their scripts has started.
        Cenas.Linha("callGame");
        // At x 20 the comet is far from every enemy lane (about -4.5 to 4.5), so no spawned enemy
        // reaches it.
        if (cometaForaDoCaminho) cometa.transform.position = new Vector3(20, -4, 0);
    }

    [Fact]
    public void OCometaSeMoveNaVelocidadeEDentroDosLimites()
    {
        Jogo();
        // An inactive parent makes its spawners inactive in the hierarchy, so they neither run nor
        // spawn.
        Cenas.spawners.SetActive(false);
        // 0.1 s is 5 frames, taking the comet from (0, -4) to (1, -3), or 0.2 a frame on each
        // axis.
        Cenas.Linha("1 1 0.1");
        Assert.Equal(1, cometa.transform.position.x, 3);
        Assert.Equal(-3, cometa.transform.position.y, 3);
        // It stops once past a limit, so it may cross it by one frame's step.
        float passo = cometa.velocidade * Time.deltaTime;
        Cenas.Linha("1 1 2");
        Assert.InRange(cometa.transform.position.x, 4.4f - 1e-3f, 4.4f + passo);
        Assert.InRange(cometa.transform.position.y, -1e-3f, passo);
        Cenas.Linha("-1 -1 3");
        Assert.InRange(cometa.transform.position.x, -4.4f - passo, -4.4f + 1e-3f);
        Assert.InRange(cometa.transform.position.y, -8 - passo, -8 + 1e-3f);
    }

    [Fact]
    public void OsInimigosTiramVidaEMudamOEstagio()
    {
        Jogo();
        Cenas.spawners.SetActive(false);
        void Bate(int tipo)
        {
            // The clone is active, unlike its template, and it sits on the comet, so the next
            // frame's contact check pairs the two.
            Object.Instantiate(Inimigos[tipo], cometa.transform.position, Quaternion.identity);
            Time.Run(Time.deltaTime);
        }
        Bate(0);
        Bate(1);
        Assert.Equal(17, Cenas.vida);
        Bate(2);
        // One strong hit takes 3 (17 to 14) and moves the comet to stage 1, with velocidade 11 and
        // marcaAnim 1.
        Assert.Equal((14, 1, 11f, 1), (Cenas.vida, cometa.stage, cometa.velocidade, cometa.meuAnimator.GetInteger("marcaAnim")));
        Bate(2);
        Bate(2);
        Assert.Equal((8, 2, 12f, 2), (Cenas.vida, cometa.stage, cometa.velocidade, cometa.meuAnimator.GetInteger("marcaAnim")));
        Bate(2);
        Bate(2);
        // At vida 2 the game is still on; the medium hit takes the last 2 and loads scene 4.
        Assert.Equal((2, 3), (Cenas.vida, Cena));
        Bate(1);
        Assert.Equal((0, 4), (Cenas.vida, Cena));
        // One sound for each of the 8 hits.
        Assert.Equal(8, cometa.GetComponent<AudioSource>().playCount);
    }

    [Fact]
    public void OsInstanciadoresCriamInimigosNoContainer()
    {
        Jogo(cometaForaDoCaminho: true);
        var instanciadores = Enumerable.Range(0, 3).Select(i => Cenas.spawners.transform.GetChild(i).GetComponent<Instanciador>()).ToArray();
        // 0.22 s is 11 frames; container child i is checked against spawner i, so this relies on
        // the enemies being spawned in the spawners' order.
        Time.Run(0.22f);
        Assert.Equal(3, Cenas.container.transform.childCount);
        for (int i = 0; i < 3; i++)
        {
            Vector3 inimigo = Cenas.container.transform.GetChild(i).position, origem = instanciadores[i].transform.position;
            Assert.Equal(origem.y, inimigo.y);
            Assert.InRange(inimigo.x, instanciadores[i].isSideSpawner ? origem.x - 1 : -4, instanciadores[i].isSideSpawner ? origem.x + 1 : 4);
        }
        // timeToSpaw starts at 4, is 1 after 30 more seconds, and stays there.
        Assert.All(instanciadores, i => Assert.Equal(4, i.timeToSpaw));
        Time.Run(30);
        Assert.All(instanciadores, i => Assert.Equal(1, i.timeToSpaw));
        Time.Run(10);
        Assert.All(instanciadores, i => Assert.Equal(1, i.timeToSpaw));
    }

    [Fact]
    public void OInimigoCaiSomeEExplode()
    {
        Jogo(cometaForaDoCaminho: true);
        Time.Run(0.25f);
        var inimigo = Cenas.container.transform.GetChild(0).GetComponent<Inimigo>();
        var altura = inimigo.transform.position.y;
        Time.Run(1);
        Assert.Equal(altura - inimigo.speed, inimigo.transform.position.y, 3);
        // timeToDestroy seconds after its height was read, the enemy is gone.
        Time.Run(inimigo.timeToDestroy - 1);
        Assert.False(inimigo.gameObject.activeInHierarchy);

        var atingido = Object.Instantiate(Inimigos[0], cometa.transform.position, Quaternion.identity);
        Time.Run(Time.deltaTime);
        Assert.False(atingido.activeInHierarchy);
        // The template is inactive and the enemy that timed out left no explosion, so the one
        // found comes from the hit, at the comet's spot (20, -4).
        var explosao = Assert.Single(Object.FindObjectsOfType<Explosao>());
        Assert.Equal((20f, -4f), (explosao.transform.position.x, explosao.transform.position.y));
    }

    [Fact]
    public void ALuaApareceUmaVezEDuraTresSegundos()
    {
        Jogo(cometaForaDoCaminho: true);
        // The moon appears between 7.9 and 8.1 s, is gone 3 s later, and does not come back within
        // the next 10 s.
        Time.Run(7.9f);
        Assert.Empty(Object.FindObjectsOfType<Lua>());
        Time.Run(0.2f);
        Assert.Single(Object.FindObjectsOfType<Lua>());
        Time.Run(3);
        Assert.Empty(Object.FindObjectsOfType<Lua>());
        Time.Run(10);
        Assert.Empty(Object.FindObjectsOfType<Lua>());

        var saida = new StringWriter();
        // Debug.Log writes to Console here, so the redirected output holds the moon's message.
        Console.SetOut(saida);
        Object.Instantiate(Object.FindObjectsOfType<InstanciadorDeLua>()[0].inimigo, cometa.transform.position, Quaternion.identity);
        Time.Run(Time.deltaTime);
        Assert.Contains("Colidiu com a lua GAMEOVER", saida.ToString());
        Assert.Equal(4, Cena);
    }

    [Fact]
    public void ATerraEscolheOFinalPeloEstagio()
    {
        // Stage 1 may end in either 6 or 7; each pass calls Jogo, which resets everything first.
        foreach (var (stage, finais) in new[] { (0, new[] { 8 }), (1, new[] { 6, 7 }), (2, new[] { 5 }) })
        {
            Jogo();
            cometa.stage = stage;
            // Terra is moved and turned on by hand, ahead of UIAsteroide's timer.
            Cenas.terra.transform.position = new Vector3(0, 0, 0);
            Cenas.terra.SetActive(true);
            Time.Run(1);
            Assert.Contains(Cena, finais);
        }
    }

    [Fact]
    public void OsBotoesCarregamAsCenas()
    {
        Cenas.Iniciar();
        // Menu serves scenes 0, 1 and 9, and Abertura serves scene 2, so each word must be a
        // method declared on the script of the scene it is typed in.
        foreach (var (botao, cena) in new[] { ("callCredits", 9), ("callMenu", 1), ("callAbertura", 2), ("callMenu", 1), ("callAbertura", 2), ("callGame", 3) })
        {
            Cenas.Linha(botao);
            Assert.Equal(cena, Cena);
        }
        Cenas.Iniciar();
        Cenas.Linha("fechar");
        Assert.True(Application.quitCalled);
        // Quit only raised the flag, so the next word still loads the game.
        Cenas.Linha("callGame");
        Assert.Equal(3, Cena);
    }

    [Fact]
    public void OContainerAceleraOsInimigos()
    {
        Jogo(cometaForaDoCaminho: true);
        var container = Cenas.container.GetComponent<ContainerController>();
        // Up to inicioDaDificuldade seconds the enemy keeps speed 10; 0.1 s later it has gained
        // one incremento_de_velocidade.
        Time.Run(container.inicioDaDificuldade);
        var inimigo = Cenas.container.transform.GetChild(0).GetComponent<Inimigo>();
        Assert.Equal(10, inimigo.speed);
        Time.Run(0.1f);
        Assert.Equal(10 + container.incremento_de_velocidade, inimigo.speed);
    }

    [Fact]
    public void OJogoAcabaNoTempoDeGameEnd()
    {
        Jogo(cometaForaDoCaminho: true);
        // Set before any of the game's scripts has run.
        Cenas.asteroide.tempo_de_GameEnd = 10;
        Time.Run(9.9f);
        Assert.False(Cenas.terra.activeSelf);
        Time.Run(0.2f);
        Assert.True(Cenas.terra.activeSelf);
        // Terra shows up between 9.9 and 10.1 s; 3.1 s later the game is still in scene 3, with
        // the container emptied.
        Time.Run(3.1f);
        Assert.Equal((3, 0), (Cena, Cenas.container.transform.childCount));
    }
}
