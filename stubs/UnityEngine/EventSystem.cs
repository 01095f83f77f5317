// A plain stand-in for Unity's EventSystem (not Unity's code): UI objects' world position is
// their screen position, and a Graphic's rect is that position +- sizeDelta / 2.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        private void Awake()
        {
            current = this;
        }

        // A result for every enabled raycast target Graphic of an active object under the point
        // (the scripts only count them), topmost (last created) first.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            List<Graphic> graphics = FindAll<Graphic>();
            for (int i = graphics.Count - 1; i >= 0; i--)
            {
                Graphic g = graphics[i];
                RectTransform rt = g.rectTransform;
                if (!g.enabled || !g.raycastTarget)
                {
                    continue;
                }
                Vector3 p = rt.position;
                Vector2 half = rt.sizeDelta * 0.5f;
                Vector2 q = eventData.position;
                if (q.x >= p.x - half.x && q.x <= p.x + half.x && q.y >= p.y - half.y && q.y <= p.y + half.y)
                {
                    raycastResults.Add(new RaycastResult());
                }
            }
        }
    }

    public class PointerEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
    }
}
