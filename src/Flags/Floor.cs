/*
 * Puts its GameObject on layer 11 as soon as it wakes.
 */
using System;
using UnityEngine;

namespace Colosseum.Flags
{
    public class Floor : MonoBehaviour
    {
        public void Awake()
        {
            gameObject.layer = 11;
        }
    }
}
