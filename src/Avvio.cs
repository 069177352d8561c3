using UnityEngine;

public class Avvio : MonoBehaviour
{
	// all'avvio della scena parte il test
	void Awake(){AlveRex.Pergam.ObjIn(FindObjectsOfType<GameObject>());}
}
