/*
 * An empty component that marks an object as a jelly; SessionAssistant.StartLevel counts these
 * objects.
 */
using UnityEngine;

public class Jelly : MonoBehaviour
{
}
