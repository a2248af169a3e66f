using UnityEngine;
using Xunit;

// One class, since the engine's scene is shared.
public class JogoTests
{
    public JogoTests() => Program.Open();

    [Fact]
    public void TitleLoadsTheGameOnSpaceAlone()
    {
        Input.key = (KeyCode)'x';
        Engine.Frame(1);
        Assert.Equal((0, true), (Application.loadedLevel, Program.title.active));
        Input.key = KeyCode.Space;
        Engine.Frame(1);
        Assert.Equal((1, false), (Application.loadedLevel, Program.title.active));
    }

    [Fact]
    public void PathLinksTwelveTilesAndAlignsEachOnThePrevious()
    {
        // Program.Run(12) gives 48 frames of 0.25 s, after which the path holds twelve tiles, the
        // first and last named iniFim.
        Application.LoadLevel(1);
        Program.Run(12);
        var caminho = Program.gerador.caminho;
        Assert.Equal(("iniFim", "iniFim"), (caminho[0].name, caminho[11].name));
        for (int i = 0; i < 12; i++)
        {
            var bloco = caminho[i].GetComponent<Bloco>();
            Assert.Same(Program.gerador.transform, bloco.transform.parent);
            Assert.Equal((i > 0 ? caminho[i - 1] : null, i < 11 ? caminho[i + 1] : null, i == 11), (bloco.anterior, bloco.proximo, bloco.ultimo));
            if (i == 0) continue;
            var anterior = bloco.anterior.GetComponent<Bloco>();
            Vector3 a = bloco.a.transform.position, b = anterior.b.transform.position, meio = bloco.transform.position;
            // A of each tile meets B of the tile before in x and z, and every middle stays at y 0.
            Assert.Equal((b.x, b.z, 0f), (a.x, a.z, meio.y));
            // Facing on: B lies midway between the two middles.
            Assert.Equal(b - anterior.transform.position, meio - b);
        }
    }

    [Fact]
    public void AdcDirecaoWrapsAboveFourAndBelowZeroButKeepsFour()
    {
        var bloco = new Bloco();
        // 3 + 2 = 5 comes back as 1 and 0 - 1 = -1 as 3, while 3 + 1 = 4 stays 4, so 4 counts as a
        // value in range rather than wrapping to 0.
        Assert.Equal((1, 3, 4), (bloco.adcDirecao(3, 2), bloco.adcDirecao(0, -1), bloco.adcDirecao(3, 1)));
    }

    [Fact]
    public void EnteringATilePlaysTheClipOnItsBFromTheStoredTime()
    {
        Application.LoadLevel(1);
        // After one frame of one second, Start has run on the level's scripts and the path reaches
        // at least index 3, which the lines below use.
        Engine.Frame(1);
        var player = Program.player;
        var send = player.gameObject.SendMessage;
        var tile = Program.gerador.caminho[3].GetComponent<Collider>();
        var som = tile.transform.FindChild("B").gameObject.audio;
        player.time = 2;
        send("OnTriggerEnter", tile);
        Assert.Equal((true, 2f, player.clip), (som.isPlaying, som.time, som.clip));
        // Half a second of frame moves the playing source from 2 to 2.5, and the exit stores that
        // time back into player.time.
        Engine.Frame(0.5f);
        send("OnTriggerExit", tile);
        Assert.Equal((false, 2.5f), (som.isPlaying, player.time));
        // This collider has no B child, and entering and leaving it leaves the stored time
        // unchanged.
        var outro = new GameObject("Outro").AddComponent<Collider>();
        send("OnTriggerEnter", outro);
        send("OnTriggerExit", outro);
        Assert.Equal(2.5f, player.time);
    }
}
