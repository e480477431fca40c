// Stand-in for the enemy car's driving AI: the scripts only switch it off when the enemy breaks
// apart, so it does no driving here.
using UnityEngine;

public class AIScript : MonoBehaviour
{
}
