/*
 * Declares the callback type for a fire projectile collision, which receives the script and the
 * hit position.
 */
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public delegate void FireProjectileCollisionDelegate(FireProjectileScript script, Vector3 pos);

    
}
