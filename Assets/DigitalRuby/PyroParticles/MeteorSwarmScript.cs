/*
 * Declares the callback type that receives the swarm script and a meteor object.
 */
using DigitalRuby.PyroParticles;
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public delegate void MeteorSwarmCollisionDelegate(MeteorSwarmScript script, GameObject meteor);
}
