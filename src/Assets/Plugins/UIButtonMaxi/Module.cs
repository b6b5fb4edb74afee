// The missing part of the project's Maxi button package: a marker component, removed by the button when it starts.
using UnityEngine;
using System.Collections;

public class Module : MonoBehaviour
{
}
