using UnityEngine;



/// <summary>
/// carsscript sets trafficstopper back to 0 on entering and on leaving each parking area.
/// </summary>
public class CP_col_player : MonoBehaviour {

	public static int trafficstopper;
}
