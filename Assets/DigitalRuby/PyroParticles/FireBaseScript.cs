/*
 * Serializable min/max pairs of floats and of integers, which Unity can show and save as inspector
 * fields; nothing here keeps Minimum at or below Maximum.
 */
using System;

using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    [Serializable()]
    public struct RangeOfFloats
    {
        public float Minimum;
        public float Maximum;
    }

    [Serializable()]
    public struct RangeOfIntegers
    {
        public int Minimum;
        public int Maximum;
    }
}
