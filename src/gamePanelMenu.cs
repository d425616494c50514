using UnityEngine;



/// <summary>
/// A static that outlives the scene load: at 1 the menu opens straight on the stage panel, and
/// awae_menu clears it.
/// </summary>
public class gamePanelMenu : MonoBehaviour {

	public static int nxt;
}
