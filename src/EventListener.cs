/*
 * Turns pointer events on a GameObject into UnityEvent callbacks and into the shared gaze target
 * in GlobalSettings, gated by ListenerEnabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Colosseum
{
    public sealed class EventListener : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public UnityEvent ClickCallback;
        public UnityEvent FocusCallback;
        public bool ListenerEnabled = true;

        public void OnPointerExit(PointerEventData eventData)
        {
            // Clears the gaze only if this object holds it, so exiting after another object has
            // taken the target leaves that object in place.
            if (GlobalSettings.GazingTarget == gameObject)
                GlobalSettings.GazingTarget = null;
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // Only a listener with a click callback becomes the gaze target; a FocusCallback alone
            // is not enough.
            if (ListenerEnabled && ClickCallback != null)
                GlobalSettings.GazingTarget = gameObject;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (ListenerEnabled && ClickCallback != null)
                ClickCallback.Invoke();
        }

        public void OnFocus()
        {
            if (ListenerEnabled && FocusCallback != null)
                FocusCallback.Invoke();
        }
    }
}
