/*
 * Stores the selected car in one static field that any script can read.
 */
using UnityEngine;

public static class RaceManagerStaticData 
{
    public static GameObject SelectedCar;
}
