/*
 * Checks Pergam against the stub engine, whose scene list and clock are static and grow across
 * facts; each fact builds its own GameObjects, and the full-scene fact clears the list first so
 * only its own objects are found and weighed.
 */
using UnityEngine;
using AlveRex;
using Xunit;

// una sola classe: Pergam tiene il suo stato in campi statici
public class PergamTest
{
	[Fact]
	public void ObjInSpegneGliOggettiAttivi()
	{
		GameObject a = new GameObject("A"), spento = new GameObject("S"), b = new GameObject("B");
		spento.SetActive(false);
		// The inactive object is left out of childrensAct, and the active ones, kept in order, are
		// switched off.
		Pergam.ObjIn(new GameObject[] { a, spento, b });
		Assert.Equal(new GameObject[] { a, b }, Pergam.childrensAct);
		Assert.False(a.activeInHierarchy || b.activeInHierarchy);
		Assert.Equal("Wait test incoming.....", Pergam.Obj.text);
		// The helper with an Rpt component is hidden, so the stub renderer does not count it among
		// visible objects.
		Assert.Contains(GameObject.scena, g => g.hideFlags == HideFlags.HideInHierarchy && g.GetComponent<Rpt>());
		Camera cam = Pergam.cam.GetComponent<Camera>();
		Assert.Equal(CameraClearFlags.SolidColor, cam.clearFlags);
		Assert.Equal(Color.black, cam.backgroundColor);
	}

	[Fact]
	public void TstDiceLaFase()
	{
		// Phases as expected: 0 s is the prompt, 1 to 5 s Ram, 6 s Proc, 9 to 11 s Grap, and from
		// 12 s the second argument as max speed.
		Assert.Equal("Click Play on editor to start", Pergam.Tst(0, 0));
		Assert.Equal("Test Ram...", Pergam.Tst(1, 0));
		Assert.Equal("Test Ram...", Pergam.Tst(5, 0));
		Assert.Equal("Test Proc...", Pergam.Tst(6, 0));
		Assert.Equal("Test Grap...", Pergam.Tst(9, 0));
		Assert.Equal("Test Grap...", Pergam.Tst(11, 0));
		Assert.Equal("Max system speed 167", Pergam.Tst(12, 167));
	}

	[Fact]
	public void VelocitaEMassimo()
	{
		// The expected ratio is 50/200 = 0.25 for the bar and 25 for the second value; at 300/200
		// the bar stops at 1 while the second value reads 150.
		Pergam.CalcVeloc(50, 200);
		Assert.Equal(25, Pergam.valoreBar2);
		Assert.Equal(0.25f, Pergam.valoreBar);
		Pergam.CalcVeloc(300, 200);
		Assert.Equal(150, Pergam.valoreBar2);
		Assert.Equal(1, Pergam.valoreBar);
		GameObject o = new GameObject("O");
		o.SetActive(false);
		Pergam.childrensAct = new GameObject[] { o };
		Pergam.Active(60);
		Assert.True(o.activeInHierarchy);
		Assert.Equal(100, Pergam.Calcola(0));
		Assert.Equal(167, Pergam.Calcola(100));
	}

	[Fact]
	public void AssegnaTieneSoloGliOggettiDaPesare()
	{
		GameObject a = new GameObject("A"), figlio = new GameObject("F"), cam = new GameObject("C");
		GameObject doppio = new GameObject("A"), b = new GameObject("B");
		figlio.transform.parent = a.transform;
		cam.AddComponent<Camera>();
		// The child, the camera holder and the second object named A are dropped, leaving a and b.
		GameObject[] pesati = Pergam.Assegna(new GameObject[] { a, figlio, cam, doppio, b });
		Assert.Equal(new GameObject[] { a, b }, pesati);
		Assert.Equal(2, Pergam.PrestazioniOgg.Length);
	}

	[Fact]
	public void LaScenaCompleta()
	{
		// la scena vuota, senza gli oggetti degli altri test
		GameObject.scena.Clear();
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("Test").AddComponent<Avvio>();
		GameObject casa = new GameObject("Casa");
		new GameObject("Porta").transform.parent = casa.transform;
		new GameObject("Albero");
		new GameObject("Albero");
		new GameObject("Auto");
		// più di cinque oggetti da pesare
		new GameObject("Lampione");
		new GameObject("Panca");
		GameObject[] oggetti = GameObject.scena.ToArray();
		Motore.Gioca(2.5f);
		Assert.Equal("Test Ram...", Pergam.Obj.text);
		Assert.False(casa.activeInHierarchy);
		Motore.Gioca(5);
		Assert.Equal("Test Proc...", Pergam.Obj.text);
		Motore.Gioca(3);
		Assert.Equal("Test Grap...", Pergam.Obj.text);
		Motore.Gioca(15);
		// 10 ms a frame a scena spenta: 100 x 1.67
		Assert.Equal("Max system speed 167", Pergam.Obj.text);
		Assert.All(oggetti, g => Assert.True(g.activeInHierarchy));
		// Main Camera, the child Porta and the second Albero are missing from the weighed names.
		Assert.Equal(new string[] { "Test", "Casa", "Albero", "Auto", "Lampione", "Panca" }, Pergam.NomeOgg);
		// la casa con la porta pesa più di un oggetto solo
		Assert.True(Pergam.PrestazioniOgg[1] > Pergam.PrestazioniOgg[0]);
		Assert.All(Pergam.PrestazioniOgg, p => Assert.True(p > 0));
	}
}
