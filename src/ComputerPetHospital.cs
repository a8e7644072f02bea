using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Currently empty. The clinic logic is in Hospital.
/// </summary>
public class ComputerPetHospital : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
