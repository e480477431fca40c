/*
 * Water quality levels, where a larger value means higher quality.
 */
using UnityEngine;

public enum WaterQuality
{
   High = 2, Medium = 1, Low = 0
}
