/*
 * A component holding only a public integer count, with no behaviour.
 */
using UnityEngine;

public class ArmyPersonsOnTruck : MonoBehaviour {

    public int howManyManCounter;
}
