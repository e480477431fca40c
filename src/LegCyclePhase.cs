/*
 * Names four phases of a leg's cycle, from stance through landing.
 */
using UnityEngine;

public enum LegCyclePhase
{
	Stance,
	Lift,
	Flight,
	Land
}
