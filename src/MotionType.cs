/*
 * Serializable motion mode; explicit values keep stored integers stable if members are reordered.
 */
using UnityEngine;

[System.Serializable]
public enum MotionType
{
	WalkCycle = 0,
	Grounded  = 1
}
