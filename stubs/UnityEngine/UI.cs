// Stand-in for the Unity engine (no rendering): UnityEvents, EventSystems (handlers are called directly) and the UI components.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        readonly List<Delegate> m_calls = new List<Delegate>();
        protected void Add(Delegate d) => m_calls.Add(d);
        protected void Remove(Delegate d) => m_calls.RemoveAll(x => Equals(x, d));
        // A copy, so listeners may add or remove listeners while being called.
        protected Delegate[] Calls => m_calls.ToArray();
        public void RemoveAllListeners() => m_calls.Clear();
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() { foreach (UnityAction a in Calls) a(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in Calls) a(arg0); }
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1) { foreach (UnityAction<T0, T1> a in Calls) a(arg0, arg1); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }
    public class EventSystem : UIBehaviour { public static EventSystem current { get; set; } }
    public abstract class BaseRaycaster : UIBehaviour { }

    /// <summary>
    /// The event system argument is not stored here, while Unity keeps it with the event data.
    /// </summary>
    public class BaseEventData { public BaseEventData(EventSystem eventSystem) { } }
    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public InputButton button { get; set; }
        public int pointerId { get; set; }
        public int clickCount { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }
        public class Entry { }
    }
    public enum EventTriggerType { }
}

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        readonly List<Vector3> m_verts = new List<Vector3>();
        public int currentVertCount => m_verts.Count;
        /// <summary>
        /// Only the position is kept; the color and uv0 that Unity stores with each vertex are
        /// dropped.
        /// </summary>
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0) { m_verts.Add(position); }
        public void Clear() { m_verts.Clear(); }
    }

    public abstract class Graphic : UIBehaviour
    {
        static Material s_default;
        Material m_material;
        public virtual Color color { get; set; } = Color.white;
        public virtual Material defaultMaterial => s_default != null ? s_default : s_default = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" };
        // The assigned material, else the shared default one.
        public virtual Material material { get => m_material != null ? m_material : defaultMaterial; set => m_material = value; }
        public bool raycastTarget { get; set; } = true;
        protected bool useLegacyMeshGeneration { get; set; }
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();
        /// <summary>
        /// Both do nothing in this stub; in Unity they mark the graphic for rebuilding.
        /// </summary>
        public virtual void SetAllDirty() { }
        public virtual void SetVerticesDirty() { }
        // The mesh of the graphic: by default a quad over its rect.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Rect r = rectTransform != null ? rectTransform.rect : new Rect(0, 0, 0, 0);
            // Adds only the four corners and no triangles, unlike Unity's default mesh, which also
            // joins them into two triangles.
            foreach (var p in new[] { new Vector2(r.xMin, r.yMin), new Vector2(r.xMin, r.yMax), new Vector2(r.xMax, r.yMax), new Vector2(r.xMax, r.yMin) })
                vh.AddVert(p, color, Vector2.zero);
        }
    }

    public abstract class MaskableGraphic : Graphic { public class CullStateChangedEvent : UnityEvent<bool> { } }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        float m_fill = 1;
        public Sprite sprite { get; set; }
        public Type type { get; set; }
        public float fillAmount { get => m_fill; set => m_fill = Mathf.Clamp01(value); }
        public bool preserveAspect { get; set; }
        public void SetNativeSize() { if (sprite != null && rectTransform != null) rectTransform.sizeDelta = sprite.rect.size; }
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        // Estimates without font metrics: widest line length (rich-text tags not counted) x fontSize x 0.5; lines x fontSize.
        public float preferredWidth { get { int w = 0; foreach (var l in Lines) w = Math.Max(w, l.Length); return w * fontSize * 0.5f; } }
        public float preferredHeight => Lines.Length * fontSize;
        string[] Lines => Regex.Replace(text ?? "", "<[^>]*>", "").Split('\n');
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
        public static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = new Color(1, 1, 1, 1),
            highlightedColor = new Color(245 / 255f, 245 / 255f, 245 / 255f, 1),
            pressedColor = new Color(200 / 255f, 200 / 255f, 200 / 255f, 1),
            disabledColor = new Color(200 / 255f, 200 / 255f, 200 / 255f, 128 / 255f),
            colorMultiplier = 1,
            fadeDuration = 0.1f,
        };
    }

    public class Selectable : UIBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        public bool interactable { get; set; } = true;
        public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
        public Transition transition { get; set; } = Transition.ColorTint;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }

        string m_text = "";
        // Setting a different text calls onValueChanged.
        public string text { get => m_text; set { value = value ?? ""; if (value == m_text) return; m_text = value; onValueChanged.Invoke(value); } }
        public ContentType contentType { get; set; }
        public InputType inputType { get; set; }
        public LineType lineType { get; set; }
        public bool multiLine => lineType != LineType.SingleLine;
        public int characterLimit { get; set; }
        public Text textComponent { get; set; }
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
    }

    public class CanvasScaler : UIBehaviour
    {
        float m_scale = 1;
        // Also sets the Canvas on the same object.
        public float scaleFactor { get => m_scale; set { m_scale = value; var c = GetComponent<Canvas>(); if (c != null) c.scaleFactor = value; } }
    }

    /// <summary>
    /// Does nothing in this stub; Unity rebuilds the layout under the given root at once.
    /// </summary>
    public class LayoutRebuilder { public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { } }

    // Named only by the Lua bind lists.
    public class Dropdown : Selectable
    {
        public class OptionData { }
        public class OptionDataList { }
        public class DropdownEvent : UnityEvent<int> { }
    }
    public class GraphicRaycaster : BaseRaycaster { public enum BlockingObjects { } }
    public class ScrollRect : UIBehaviour
    {
        public enum MovementType { }
        public enum ScrollbarVisibility { }
        public class ScrollRectEvent : UnityEvent<Vector2> { }
    }
    public class Slider : Selectable
    {
        public enum Direction { }
        public class SliderEvent : UnityEvent<float> { }
    }
    public class Toggle : Selectable
    {
        public enum ToggleTransition { }
        public class ToggleEvent : UnityEvent<bool> { }
    }
    public class ToggleGroup : UIBehaviour { }
    public abstract class BaseMeshEffect : UIBehaviour { }
    public class Shadow : BaseMeshEffect { }
}
