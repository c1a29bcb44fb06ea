/*
 * Holds a car's price, read by carSelection when buying.
 */
using UnityEngine;

public class carinfo : MonoBehaviour
{
	public int carcost;



	

}
