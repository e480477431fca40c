// Stand-in for the vehicle physics package's car controller: it keeps the inputs that CarMain
// sends each frame; the package's wheel and engine simulation is not rebuilt.
using UnityEngine;

public class CarControl : MonoBehaviour
{
    public float steerInput;
    public float motorInput;
    public int gearInput;
    public float handbrakeInput;
}
