// Stand-in for the Unity engine: the pointer input that Unity's event system and input module would deliver, driven by the host.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Host entry points for pointer input. Each call takes the GameObject the pointer is over
    /// (what Unity's raycast would have hit) and delivers the events the way Unity's event system
    /// and standalone input module do:
    ///
    /// - PointerDown(target, position): presses the pointer. OnPointerDown goes to the first object
    ///   from target up its parents that handles it; that object (or, failing one, the first
    ///   IPointerClickHandler up the parents) becomes the pressed object. The first IDragHandler up
    ///   the parents becomes the potential drag object.
    /// - PointerMove(position): moves a pressed pointer. Once it has moved 5 pixels (Unity's drag
    ///   threshold) from the press, OnBeginDrag goes to the drag object; then every move sends
    ///   OnDrag to it (with delta = the move). When the drag object is not the pressed object, the
    ///   pressed object gets OnPointerUp at drag start and no click follows.
    /// - PointerUp(target, position): releases over target. The pressed object gets OnPointerUp;
    ///   if the first IPointerClickHandler up from target is the pressed object and the press is
    ///   still eligible, it gets OnPointerClick; a drag in progress ends with OnEndDrag.
    /// - Click(target[, position]): PointerDown then PointerUp on target, i.e. a tap.
    /// - Drag(target, from, to[, steps]): press at from, steps moves to to, release over target.
    /// - Scroll(target, scrollDelta[, position]): OnScroll to the first IScrollHandler up the parents.
    /// - Type(target, text): types text into the InputField on target, one character at a time
    ///   through its onValidateInput (a '\0' answer drops the character), firing onValueChanged for
    ///   each accepted one, then ends the edit (onEndEdit with the final text).
    ///
    /// position is in screen pixels; when left out it is the target's transform position (x, y),
    /// which is its screen position on an overlay canvas.
    ///
    /// A target that is null, inactive in the hierarchy, or under a CanvasGroup with
    /// blocksRaycasts off cannot be hit: the call delivers nothing and returns null/false.
    /// Only enabled behaviours on active objects receive events (plain components always do).
    /// What the handlers are: the game's own IPointer*/I*Drag/IScroll components, EventTrigger
    /// (its entries of the matching EventTriggerType), Button (onClick, when active and
    /// interactable), Toggle (flips isOn, with its group's rules, when active and interactable),
    /// Selectable (takes presses), ScrollRect (drags and scrolls its normalized position).
    /// An exception thrown by a handler is logged (Debug.LogException) and the delivery goes on.
    ///
    /// Returns: PointerDown the pressed object; PointerMove the drag object when a drag event went
    /// out; PointerUp and Click the object that got OnPointerClick; Drag the drag object; Scroll
    /// the object that got OnScroll; null when no handler took the event.
    /// </summary>
    public static class UIInput
    {
        private const float DragThreshold = 5f;

        private static PointerEventData s_Pointer;

        public static GameObject PointerDown(GameObject target)
        {
            return PointerDown(target, ScreenPositionOf(target));
        }

        public static GameObject PointerDown(GameObject target, Vector2 position)
        {
            if (s_Pointer != null)
            {
                // A press that was never released is released where it is.
                PointerUp(null, s_Pointer.position);
            }
            if (!CanBeHit(target))
            {
                return null;
            }

            PointerEventData data = new PointerEventData(EventSystem.current);
            data.position = position;
            data.pressPosition = position;
            data.delta = Vector2.zero;
            data.eligibleForClick = true;
            s_Pointer = data;

            GameObject press = ExecuteHierarchy<IPointerDownHandler>(target, data, (h, d) => h.OnPointerDown(d));
            if (press == null)
            {
                press = GetEventHandler<IPointerClickHandler>(target);
            }
            data.pointerPress = press;
            data.pointerDrag = GetEventHandler<IDragHandler>(target);
            return press;
        }

        public static GameObject PointerMove(Vector2 position)
        {
            PointerEventData data = s_Pointer;
            if (data == null)
            {
                return null;
            }
            data.delta = position - data.position;
            data.position = position;
            if (data.delta == Vector2.zero || data.pointerDrag == null)
            {
                return null;
            }

            if (!data.dragging)
            {
                if ((position - data.pressPosition).sqrMagnitude < DragThreshold * DragThreshold)
                {
                    return null;
                }
                Execute<IBeginDragHandler>(data.pointerDrag, data, (h, d) => h.OnBeginDrag(d));
                data.dragging = true;
            }

            if (data.pointerPress != data.pointerDrag)
            {
                if (data.pointerPress != null)
                {
                    Execute<IPointerUpHandler>(data.pointerPress, data, (h, d) => h.OnPointerUp(d));
                }
                data.eligibleForClick = false;
                data.pointerPress = null;
            }
            Execute<IDragHandler>(data.pointerDrag, data, (h, d) => h.OnDrag(d));
            return data.pointerDrag;
        }

        public static GameObject PointerUp(GameObject target)
        {
            return PointerUp(target, s_Pointer != null ? s_Pointer.position : ScreenPositionOf(target));
        }

        public static GameObject PointerUp(GameObject target, Vector2 position)
        {
            PointerEventData data = s_Pointer;
            if (data == null)
            {
                return null;
            }
            s_Pointer = null;
            data.delta = position - data.position;
            data.position = position;
            if (!CanBeHit(target))
            {
                target = null;
            }

            GameObject tookClick = null;
            if (data.pointerPress != null)
            {
                Execute<IPointerUpHandler>(data.pointerPress, data, (h, d) => h.OnPointerUp(d));
                GameObject clickHandler = GetEventHandler<IPointerClickHandler>(target);
                if (data.eligibleForClick && clickHandler != null && data.pointerPress == clickHandler)
                {
                    Execute<IPointerClickHandler>(data.pointerPress, data, (h, d) => h.OnPointerClick(d));
                    tookClick = clickHandler;
                }
            }
            if (data.dragging && data.pointerDrag != null)
            {
                Execute<IEndDragHandler>(data.pointerDrag, data, (h, d) => h.OnEndDrag(d));
            }
            data.dragging = false;
            data.pointerPress = null;
            data.pointerDrag = null;
            return tookClick;
        }

        public static GameObject Click(GameObject target)
        {
            return Click(target, ScreenPositionOf(target));
        }

        public static GameObject Click(GameObject target, Vector2 position)
        {
            PointerDown(target, position);
            return PointerUp(target, position);
        }

        public static GameObject Drag(GameObject target, Vector2 from, Vector2 to)
        {
            return Drag(target, from, to, 10);
        }

        public static GameObject Drag(GameObject target, Vector2 from, Vector2 to, int steps)
        {
            PointerDown(target, from);
            if (s_Pointer == null)
            {
                return null;
            }
            GameObject dragged = null;
            steps = Math.Max(1, steps);
            for (int i = 1; i <= steps; i++)
            {
                GameObject took = PointerMove(from + (to - from) * ((float)i / steps));
                if (took != null)
                {
                    dragged = took;
                }
            }
            PointerUp(target, to);
            return dragged;
        }

        public static GameObject Scroll(GameObject target, Vector2 scrollDelta)
        {
            return Scroll(target, scrollDelta, ScreenPositionOf(target));
        }

        public static GameObject Scroll(GameObject target, Vector2 scrollDelta, Vector2 position)
        {
            if (!CanBeHit(target))
            {
                return null;
            }
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.position = position;
            data.scrollDelta = scrollDelta;
            return ExecuteHierarchy<IScrollHandler>(target, data, (h, d) => h.OnScroll(d));
        }

        public static bool Type(GameObject target, string text)
        {
            if (!CanBeHit(target))
            {
                return false;
            }
            InputField field = target.GetComponent<InputField>();
            if (field == null || !field.IsActive() || !field.IsInteractable())
            {
                return false;
            }
            field.TypeFromHost(text ?? "");
            return true;
        }

        // ---- the event system's execution rules ----

        private static Vector2 ScreenPositionOf(GameObject target)
        {
            if ((object)target == null || target == null)
            {
                return Vector2.zero;
            }
            Vector3 p = target.transform.position;
            return new Vector2(p.x, p.y);
        }

        private static bool CanBeHit(GameObject target)
        {
            if (target == null || !target.activeInHierarchy)
            {
                return false;
            }
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                {
                    if (!group.blocksRaycasts)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private static bool ShouldSendTo(Component component)
        {
            Behaviour behaviour = component as Behaviour;
            return behaviour == null || behaviour.isActiveAndEnabled;
        }

        private static List<T> HandlersOn<T>(GameObject go) where T : class, IEventSystemHandler
        {
            List<T> handlers = new List<T>();
            if (go == null || !go.activeInHierarchy)
            {
                return handlers;
            }
            foreach (Component component in go.GetComponents<Component>())
            {
                T handler = component as T;
                if (handler != null && ShouldSendTo(component))
                {
                    handlers.Add(handler);
                }
            }
            return handlers;
        }

        // Sends the event to every handler on go; true when there was at least one.
        private static bool Execute<T>(GameObject go, PointerEventData data, Action<T, PointerEventData> send)
            where T : class, IEventSystemHandler
        {
            List<T> handlers = HandlersOn<T>(go);
            foreach (T handler in handlers)
            {
                try
                {
                    send(handler, data);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }

        // Sends the event to the first object from go up its parents that has a handler.
        private static GameObject ExecuteHierarchy<T>(GameObject go, PointerEventData data, Action<T, PointerEventData> send)
            where T : class, IEventSystemHandler
        {
            GameObject handlerObject = GetEventHandler<T>(go);
            if (handlerObject != null)
            {
                Execute(handlerObject, data, send);
            }
            return handlerObject;
        }

        private static GameObject GetEventHandler<T>(GameObject go) where T : class, IEventSystemHandler
        {
            if (go == null)
            {
                return null;
            }
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                if (HandlersOn<T>(t.gameObject).Count > 0)
                {
                    return t.gameObject;
                }
            }
            return null;
        }
    }
}
