// The start: does the host's part for the game's scripts on the stand-in engine. It builds each scene's
// objects as the editor's scenes would hold them, turns typed lines into button clicks ("callGame") and
// held input axes ("H V S": Horizontal, Vertical, seconds), runs the frames and prints what happens.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Builds scene 0, prints the window size, then hands each console line to Cenas.Linha and prints
// the state it returns, until input ends or a script calls Application.Quit. Cenas keeps the game
// scene's key objects in static fields, which Linha and the tests read. A scene is rebuilt by
// Montar, from the sceneLoaded event the engine raises at the end of any frame in which a script
// asked for a load. The new objects' Awake and Start run only on the frame after that.
Cenas.Iniciar();
// Printed after Iniciar's first frame, so it shows the size set by ForceWindow's start (540 x 972
// in the tests) rather than 1920 x 1080.
Console.WriteLine($"janela {Screen.width} x {Screen.height}");
string linha;
// Quit is checked before each read, so the line that calls it still gets its state printed, and
// then the loop ends.
while (!Application.quitCalled && (linha = Console.ReadLine()) != null)
    Console.WriteLine(Cenas.Linha(linha));

public static class Cenas
{
    /// <summary>
    /// Set only by Jogo, so they are null before the first game and keep the last game's objects
    /// after leaving scene 3.
    /// </summary>
    public static Player cometa;
    public static GameObject container, spawners, terra;
    public static UIAsteroide asteroide;
    /// <summary>
    /// The current scene's button script, or null in scene 3, where a typed word calls nothing but
    /// still runs one frame.
    /// </summary>
    static MonoBehaviour botoes;

    /// <summary>
    /// Player keeps vida private, so it is read by reflection; this throws while cometa is null.
    /// </summary>
    public static int vida => (int)Campo(cometa, "vida").GetValue(cometa);

    // Empties the scene, builds scene 0 and runs its first frame.
    public static void Iniciar()
    {
        SceneManager.Reset();
        // Reset has just cleared sceneLoaded, so calling Iniciar again never stacks a second
        // handler.
        SceneManager.sceneLoaded += cena => Montar(cena.buildIndex);
        Montar(0);
        // One frame, so Menu, AudioController and ForceWindow run Awake and Start before the first
        // line is read.
        Time.Run(Time.deltaTime);
    }

    public static string Linha(string linha)
    {
        var partes = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Any three words are taken as axes: "1 1 0.1" holds both axes at 1 for 5 frames and then
        // releases them, so the next line starts from rest; a word that is not a number throws
        // FormatException.
        if (partes.Length == 3)
        {
            Input.SetAxis("Horizontal", float.Parse(partes[0], CultureInfo.InvariantCulture));
            Input.SetAxis("Vertical", float.Parse(partes[1], CultureInfo.InvariantCulture));
            Time.Run(float.Parse(partes[2], CultureInfo.InvariantCulture));
            Input.SetAxis("Horizontal", 0);
            Input.SetAxis("Vertical", 0);
        }
        else
        {
            // Only a public instance method declared on the script's own class matches; an unknown
            // word or a null botoes calls nothing.
            botoes?.GetType().GetMethod(linha.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.Invoke(botoes, null);
            Time.Run(Time.deltaTime);
        }
        // The explosions' clips are over: their animation event calls morrer.
        foreach (var explosao in Object.FindObjectsOfType<Explosao>()) explosao.morrer();
        int cena = SceneManager.GetActiveScene().buildIndex;
        var estado = FormattableString.Invariant($"t={Time.time:0.00} cena={cena}");
        // Example: after Iniciar and "callGame" two frames have run, so the state reads "t=0.04
        // cena=3 ...".
        if (cena != 3) return estado;
        var posicao = cometa.transform.position;
        return estado + FormattableString.Invariant($" cometa=({posicao.x:0.00}, {posicao.y:0.00}) stage={cometa.stage} vida={vida} velocidade={cometa.velocidade} inimigos={container.transform.childCount} terra={terra.activeSelf}");
    }

    static void Montar(int cena)
    {
        Console.WriteLine("cena " + cena);
        // Scene 2 gets Abertura, scene 3 no buttons, and every other index a Menu.
        botoes = cena == 2 ? Novo("Abertura").AddComponent<Abertura>() : cena == 3 ? null : Novo("Menu").AddComponent<Menu>();
        if (cena == 0)
        {
            Novo("AudioController").AddComponent<AudioController>();
            Novo("ForceWindow").AddComponent<ForceWindow>();
        }
        if (cena == 3) Jogo();
    }

    static void Jogo()
    {
        // Of all the colliders built here, only the Player's object has a Rigidbody2D, and the
        // engine pairs two colliders only when at least one has one.
        var objeto = Novo("Player", 0, -4, "Player", 0.5f);
        objeto.AddComponent<Rigidbody2D>();
        objeto.AddComponent<AudioSource>();
        cometa = objeto.AddComponent<Player>();
        // Both Animators sit on the same object, so GetComponent<Animator> would give only the
        // first, meuAnimator.
        cometa.meuAnimator = objeto.AddComponent<Animator>();
        cometa.minhaCaudaAnimada = objeto.AddComponent<Animator>();
        Novo("Rotacao", 0, -4).AddComponent<PlayerRotation>().transform.parent = objeto.transform;
        Novo("Fundo").AddComponent<Parallax>();
        container = Novo("Container");
        container.AddComponent<ContainerController>();

        var explosao = Novo("Explosao");
        explosao.AddComponent<Explosao>();
        explosao.SetActive(false);
        // The templates stay inactive, so they neither run nor touch anything; the clones the
        // spawners make from them are active.
        var inimigos = new[] { "inimigoFraco", "inimigoMedio", "inimigoForte" }.Select(tag =>
        {
            var inimigo = Novo(tag, 0, 0, tag, 0.5f);
            inimigo.AddComponent<Inimigo>().explosao = explosao;
            inimigo.SetActive(false);
            return inimigo;
        }).ToArray();
        spawners = Novo("spawners");
        // The spawners go in the order -3.5, 0, 3.5, so GetChild(0) is the left one; the middle
        // one sits higher, at y 7.
        foreach (var x in new[] { -3.5f, 0, 3.5f })
        {
            var instanciador = Novo("Instanciador", x, x == 0 ? 7 : 6).AddComponent<Instanciador>();
            instanciador.transform.parent = spawners.transform;
            instanciador.isSideSpawner = x != 0;
            instanciador.inimigos = inimigos;
            // A private field that a scene would set in the inspector, so it is written by
            // reflection.
            Campo(instanciador, "_enemyContainer").SetValue(instanciador, container);
        }

        var lua = Novo("Lua", 0, 0, "inimigoMortal", 1);
        lua.AddComponent<Lua>();
        lua.SetActive(false);
        var instanciadorDeLua = Novo("InstanciadorDeLua", 0, 7).AddComponent<InstanciadorDeLua>();
        instanciadorDeLua.inimigo = lua;
        Campo(instanciadorDeLua, "_enemyContainer").SetValue(instanciadorDeLua, container);

        // Terra waits inactive at (0, 8) until UIAsteroide, which is handed it below, turns it on.
        terra = Novo("Terra", 0, 8, "Untagged", 3);
        terra.AddComponent<Terra>().player = cometa;
        terra.SetActive(false);

        var ui = Novo("UIAsteroide");
        // AddComponent swaps the object's Transform for this RectTransform.
        ui.AddComponent<RectTransform>();
        asteroide = ui.AddComponent<UIAsteroide>();
        asteroide.asteroid = ui.AddComponent<Image>();
        asteroide.spawners = spawners;
        asteroide._terra = terra;
        asteroide.meuPlayer = cometa;
    }

    static GameObject Novo(string nome, float x = 0, float y = 0, string tag = "Untagged", float raio = 0)
    {
        var objeto = new GameObject(nome) { tag = tag };
        objeto.transform.position = new Vector3(x, y, 0);
        if (raio > 0) objeto.AddComponent<Collider2D>().radius = raio;
        return objeto;
    }

    // A private [SerializeField] field, as the inspector sets and shows it.
    static FieldInfo Campo(object objeto, string nome) => objeto.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic);
}
