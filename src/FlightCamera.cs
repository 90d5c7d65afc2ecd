/*
 * An empty component that marks the flight camera object and requires a Camera on it.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class FlightCamera : MonoBehaviour
{
}
