// A marker component, removed by the Maxi button when it starts.
using UnityEngine;
using System.Collections;

/// <summary>
/// Only its presence matters; UIButtonMaxi.Start destroys it.
/// </summary>
public class Module : MonoBehaviour
{
}
