/*
 * Contract for objects that react to a Unity physics collision on a given GameObject.
 */
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public interface ICollisionHandler
    {
        void HandleCollision(GameObject obj, Collision c);
    }
}
