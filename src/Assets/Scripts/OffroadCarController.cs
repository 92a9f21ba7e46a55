using UnityEngine;

// The car's component, by which GameHandler finds the car; its driving is not part of this code.
public class OffroadCarController : MonoBehaviour
{
}
