using PrideLor.Client.Logic.Vehicle;
using UnityEngine;

/// <summary>
/// The vehicle button: get on, or get off while on a vehicle.
/// </summary>
public class Vehicle_StateControl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_GetOnBtn;
    [SerializeField]
    private GameObject m_GetOffBtn;

    public void CheckVehicleState()
    {
        m_GetOnBtn.SetActive(!VehicleData.IsOnVehicle);
        m_GetOffBtn.SetActive(VehicleData.IsOnVehicle);
    }
}
