/*
 * Removes this component, not its GameObject, when GlobalSettings.Helper is null.
 */
using UnityEngine;

namespace Colosseum
{
    public class SealedBehaviour : MonoBehaviour
    {
        public void Awake()
        {
            if (GlobalSettings.Helper == null)
                Destroy(this);
        }
    }
}
