/*
 * Spawns the vehicle prefab chosen by the saved TruckID unless a Player-tagged object exists.
 */
using UnityEngine;

public class VehicleLoader : MonoBehaviour
{
    public GameObject[] Vehicle;

    void Awake()
    {
        if (!GameObject.FindGameObjectWithTag("Player"))
        {
            // An unset TruckID reads as 0, picking the first prefab.
            Instantiate(Vehicle[PlayerPrefs.GetInt("TruckID")], transform.position, transform.rotation);
        }
    }
}
