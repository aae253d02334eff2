/*
 * Byte-backed categories separating music from sound effects.
 */
using UnityEngine;

public enum TypeSound : byte
{
    Music,
    Effects
}
