/*
 * An empty component class with no fields, methods or behaviour.
 */
using UnityEngine;

public class SliderControllerNew : MonoBehaviour
{
}
