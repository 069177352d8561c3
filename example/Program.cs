/*
 * Runs a small scene through the stub player loop for 24 seconds of scene time, echoing each new
 * text of Pergam.Obj, then prints each weighed object's name beside its result.
 */
using UnityEngine;
using AlveRex;

class Program
{
	static void Main()
	{
		// la scena, come la farebbe l'utente nell'editor
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("Test").AddComponent<Avvio>();
		GameObject padre = new GameObject("Casa");
		new GameObject("Porta").transform.parent = padre.transform;
		new GameObject("Tetto").transform.parent = padre.transform;
		new GameObject("Albero");
		new GameObject("Albero");
		new GameObject("Auto");
		new GameObject("Lampione");
		string testo = null;
		while(Time.time < 24)
		{
			Motore.Gioca(0.1f);
			if(Pergam.Obj.text != testo)
			{
				testo = Pergam.Obj.text;
				System.Console.WriteLine(Time.time.ToString("0.00") + " s  " + testo);
			}
		}
		// NomeOgg is read with the indexes of PrestazioniOgg, one entry per weighed object.
		for(int i = 0; i < Pergam.PrestazioniOgg.Length; i++)
			System.Console.WriteLine(Pergam.NomeOgg[i] + ": " + Pergam.PrestazioniOgg[i]);
	}
}
