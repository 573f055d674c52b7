// Stand-ins for the engine's standard camera scripts SmoothFollow and SmoothLookAt; the game only switches them on and off.
using UnityEngine;

public class SmoothFollow : MonoBehaviour { }
public class SmoothLookAt : MonoBehaviour { }
