using UnityEngine;
using AlveRex;

namespace RptEngine
{
	public class Rpt1
	{
		private static float inizio;
		private static float migliore;
		private static GameObject[] lista;
		
		public static void Start()
		{
			// il test parte adesso
			inizio = Time.time;
			migliore = 0;
			lista = null;
		}
		public static void Update()
		{
			float tempo = Time.time - inizio;
			float velocita = 1/Time.deltaTime;
			if(tempo < 12)
			{
				// test di sistema a scena spenta: tengo il frame rate migliore
				if(velocita > migliore)
					migliore = velocita;
			}else
			{
				// test finito: riaccendo la scena e peso un oggetto alla volta
				if(lista == null)
				{
					Pergam.Active(migliore);
					lista = Pergam.Assegna(Pergam.childrensAct);
				}else
				{
					// dal frame dopo, quando il frame rate è a scena accesa
					Pergam.CalcVeloc(velocita, migliore);
					Pergam.ElWeight(lista, tempo, Pergam.valoreBar2);
				}
			}
			Pergam.Obj.text = Pergam.Tst(tempo, Pergam.Calcola(0));
		}
	}
}
