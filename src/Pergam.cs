using UnityEngine;

namespace AlveRex
{
	public class Pergam
	{
		public static float valoreBar = 0;
		public static float valoreBar2 = 0;
		private static int obj = 0;
		
		public static string[] NomeOgg = new string[5];
		private static GameObject go;
		public static GameObject cam;
		private static GameObject txt;
		private static float velocitaMax;
		private static float Attendi;
		public static GUIText Obj;
		public static GameObject[] childrensAct;
		public static float[] PrestazioniOgg;
		private static bool doppio;
		
		/// <summary>
		/// Collects the active top-level objects into childrensAct and switches them off, then
		/// builds hidden helper objects: a host for Rpt, a centred status GUIText and a camera that
		/// clears to black.
		/// </summary>
		public static void ObjIn(GameObject[] childrens)
		{
			int row = 0;
			GameObject[] childr = new GameObject[childrens.Length];
			
			// serve a ridurre i gameobject da analizzare salvando quelli attivi e disattivandoli
			foreach(GameObject child in childrens)
			{
				if(child.activeInHierarchy)
				{
					childr[row] = child;
					row++;
					child.SetActive(false);
				}
			}
			
			// in questo passaggio devo portare l'array a una dimensione esatta e non "potenziale"......
			childrensAct = new GameObject[row];
			// The second pass packs the non-null entries, in their original order, into an array
			// of exactly row length.
			row = 0;
			foreach(GameObject child in childr)
			{
				if(child != null)
				{
					childrensAct[row] = child;
					row++;
				}
			}
				
			go = new GameObject("");
			go.hideFlags = HideFlags.HideInHierarchy;
			float centro = 0.5f;
			txt = new GameObject("");
			txt.hideFlags = HideFlags.HideInHierarchy;
			// GUIText positions are in viewport units, so 0.5 puts the text at screen centre.
			txt.transform.position = new Vector3(centro, centro, 0f);
			Obj = txt.AddComponent<GUIText>();
			Obj.text = "Wait test incoming.....";
			Obj.fontSize = 30;
			go.AddComponent<Rpt>();
			cam = new GameObject("");
			cam.hideFlags = HideFlags.HideInHierarchy;
			cam.AddComponent<Camera>();
			cam.AddComponent<GUILayer>();
			cam.GetComponent<Camera>().clearFlags= CameraClearFlags.SolidColor;
			cam.GetComponent<Camera>().backgroundColor=Color.black;
		}
		/// <summary>
		/// Maps velocita to a 0..100 value and a 0..1 bar fraction. With VelMax 200 and velocita
		/// 50, valoreBar2 is 25 and valoreBar is 0.25. Only valoreBar is clamped to 1.
		/// </summary>
		public static void CalcVeloc(float velocita, float VelMax)
		{
			//Calcolo X
			float segnatore = 100/VelMax;
			valoreBar2 = segnatore*velocita;
			
			//Calcolo U
			valoreBar = valoreBar2/100;
			
			//Calcolo X arrotondato
			valoreBar2 = Mathf.Round(valoreBar2);

			if(valoreBar > 1)
				valoreBar = 1;
		}
		public static void Active(float vel)
		{
			// Takes vel times 1.67, rounded. For example 60 gives 100.
			velocitaMax = Mathf.Round(vel*1.67f);
			foreach(GameObject obj in childrensAct)
			{
				obj.SetActive(true);
			}
		}
		public static float Calcola (float vel)
		{
			// calcolo in base al ram letto la velocità del processore a test finito
			if(vel>0)
				velocitaMax = Mathf.Round(vel*1.67f);
			// For vel of zero or below, the previous maximum is returned unchanged.
			return velocitaMax;
		}
		
		public static GameObject[] Assegna(GameObject[] childrensAct)
		{
			obj = 0;
			GameObject[] child = new GameObject[childrensAct.Length];
			foreach(GameObject k in childrensAct)
			{	
				// in questa parte controllo che i gameobject siano allineati ad uno per volta e non "a gruppi"...
				if(obj > 0)
				{
					// An object whose name matches the last accepted one is skipped. doppio
					// carries over to the next item until another comparison updates it.
					if(child[obj-1].name != null && k.name == child[obj-1].name)
						doppio = true;
					else
						doppio = false;
				}
					
				if(k != null && !k.transform.parent && !k.GetComponent<Camera>() && doppio == false)
				{
					child[obj] = k;
					obj ++;
				}
			}
			GameObject[] childr = new GameObject[obj];
			
			for(int j = 0; j < obj; j++)
			{
				childr[j] = child[j];
			}
			// One score slot and one name slot are made for each accepted object. obj is reset so
			// ElWeight starts at the first one.
			PrestazioniOgg = new float[obj];
			NomeOgg = new string[obj];
			obj = 0;
			return childr;
		}
		public static string Tst(float tempo, float Max)
		{
			string test = "";
			// test diagnosi....
			switch((int)tempo)
			{
				case 0: test = "Click Play on editor to start"; break;
			
				case 1: case 2: case 3: case 4: case 5: test = "Test Ram..."; break;
				
				case 6: case 7: case 8: test = "Test Proc..."; break;
				
				case 9: case 10: case 11: test = "Test Grap..."; break;
				
				default: test = "Max system speed " + Max; break;
			
			}
			return test;
		}
		/// <summary>
		/// Each object gets a window of about two seconds. Inside the window, a better val is
		/// recorded and the object is turned off. Once tempo reaches Attendi, the object is turned
		/// on again and the next one starts.
		/// </summary>
		public static void ElWeight(GameObject[] childrensAct, float tempo, float val)
		{
			// se sono appena partito devo dare una posizione di attesa per i primi valori errati
			if(Attendi == 0)
				Attendi = tempo+2;
			// se non sono ancora arrivato alla fine degli oggetti...
			if(obj < childrensAct.Length)
			{	
				// se il valore attuale è migliore dell'ultimo salvato allora salvo il valore e deactivo l'oggetto cosi che non interferisca con successivi test
				if(PrestazioniOgg[obj] < val && tempo < Attendi)
				{
					childrensAct[obj].SetActive(false);
					PrestazioniOgg[obj] = val;
					NomeOgg[obj] = childrensAct[obj].name;
				}else if(tempo >= Attendi)
				{
					// se ha finito di effettuare il test attivo l'oggetto e passo al successivo....
					childrensAct[obj].SetActive(true);
					obj++;
					Attendi = tempo+2;
				}
			}
		}
	}
}

public class Rpt : MonoBehaviour
{
	void Start(){RptEngine.Rpt1.Start ();}
	void Update(){RptEngine.Rpt1.Update ();}
}
