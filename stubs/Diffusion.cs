// Stand-in for the Diffusion sharing plug-in: an empty behaviour, only held in a field.
using UnityEngine;

public class Diffusion : MonoBehaviour
{
}
