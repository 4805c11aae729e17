using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

/// <summary>
/// The garage's vehicles: the eight cars or the eight helicopters, as the user's vehicle says.
/// </summary>
public class Garage : MonoBehaviour
{
    public List<GDECarData> cars = new List<GDECarData>();
    // The vehicle shown.
    public int nowIndex;

    void Start()
    {
        // Keys are "car1".."car8" or "helicopter1".."helicopter8" (GDEItemKeys).
        string kind = Main.Sington().GetUserData().vehicle == Main.Sington().car ? "car" : "helicopter";
        cars.Clear();
        for (int i = 1; i <= 8; i++)
        {
            cars.Add(new GDECarData(kind + i));
        }
    }

    public GDECarData GetNowCar()
    {
        return cars[nowIndex];
    }
}
