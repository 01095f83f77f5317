using UnityEngine;
using UnityEngine.UI;

/// <summary>A person's money bar: fill = consumerSurplus / consumerPower.</summary>
public class HPController : MonoBehaviour
{
    public Image hp;
    public PeopleController people;

    void Update() { } // issue 7
}
