// Stand-in for Unity's engine (UnityEngine), which no registry serves: the immediate-mode GUI, rendered as text.
// Every control of a frame is recorded with its screen rectangle and text; the host's clicks and typing
// are aimed at the controls of the last frame and answered by the same controls in the next one.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class GUIRecord
	{
		public string kind, text, controlName;
		public Rect rect;
		public int depth;
		internal MonoBehaviour owner;
		internal int ordinal;
		internal bool clickable;
		public override string ToString() { return kind + " \"" + text.Replace("\n", "\\n") + "\" @" + rect; }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum EventType { MouseDown, MouseUp, MouseMove, MouseDrag, KeyDown, KeyUp, ScrollWheel, Repaint, Layout, Used = 12 }

	public class GUIContent
	{
		public string text = "", tooltip = "";
		public Texture image;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text ?? ""; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text ?? ""; this.image = image; }
		public GUIContent(string text, string tooltip) { this.text = text ?? ""; this.tooltip = tooltip ?? ""; }
		public GUIContent(Texture image, string tooltip) { this.image = image; this.tooltip = tooltip ?? ""; }
		public GUIContent(string text, Texture image, string tooltip) { this.text = text ?? ""; this.image = image; this.tooltip = tooltip ?? ""; }
		public static GUIContent none { get { return new GUIContent(); } }
		internal string Shown()
		{
			if (!string.IsNullOrEmpty(text)) return text;
			if (image != null) return string.IsNullOrEmpty(image.name) ? "[image]" : image.name;
			return "";
		}
	}

	[Serializable]
	public class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}

	[Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	[Serializable]
	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
		public GUIStyleState onNormal = new GUIStyleState(), onHover = new GUIStyleState(), onActive = new GUIStyleState();
		public RectOffset padding = new RectOffset(), margin = new RectOffset(), border = new RectOffset();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap, richText = true;
		public Font font;
		public Vector2 contentOffset;
		public float fixedWidth, fixedHeight;
		public GUIStyle() { }
		/// <summary>
		/// Copies only the name, font settings, alignment, wrapping, rich text, content offset and
		/// the normal, hover and active states. Padding, margin, border, the fixed sizes and the
		/// focused and on-states stay at their defaults, whereas Unity's copy constructor copies
		/// every setting.
		/// </summary>
		public GUIStyle(GUIStyle other)
		{
			name = other.name; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment;
			wordWrap = other.wordWrap; richText = other.richText; font = other.font; contentOffset = other.contentOffset;
			normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
			hover = new GUIStyleState { textColor = other.hover.textColor, background = other.hover.background };
			active = new GUIStyleState { textColor = other.active.textColor, background = other.active.background };
		}
		public static GUIStyle none { get { return new GUIStyle(); } }
		/// <summary>
		/// Estimates the size from the character count alone: width is length × font size × 0.55,
		/// and height is font size × 1.3, with size 12 when fontSize is 0. Unity instead measures
		/// the glyphs of the style's font and adds the style's padding.
		/// </summary>
		public Vector2 CalcSize(GUIContent content)
		{
			float size = fontSize > 0 ? fontSize : 12;
			return new Vector2(content.Shown().Length * size * 0.55f, size * 1.3f);
		}
		public float CalcHeight(GUIContent content, float width)
		{
			Vector2 one = CalcSize(content);
			return one.y * Mathf.Max(1, Mathf.CeilToInt(one.x / Mathf.Max(1f, width)));
		}
	}

	public class GUISkin : ScriptableObject
	{
		public Font font;
		public GUIStyle box = new GUIStyle { name = "box" }, label = new GUIStyle { name = "label" }, button = new GUIStyle { name = "button" };
		public GUIStyle textField = new GUIStyle { name = "textfield" }, textArea = new GUIStyle { name = "textarea" }, toggle = new GUIStyle { name = "toggle" };
		public GUIStyle window = new GUIStyle { name = "window" };
		public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle(), verticalSlider = new GUIStyle(), verticalSliderThumb = new GUIStyle();
		public GUIStyle scrollView = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle GetStyle(string styleName)
		{
			foreach (GUIStyle s in new[] { box, label, button, textField, textArea, toggle, window })
				if (s.name == styleName) return s;
			foreach (GUIStyle s in customStyles)
				if (s != null && s.name == styleName) return s;
			return new GUIStyle { name = styleName };
		}
	}

	public class Event
	{
		public EventType type = EventType.Repaint;
		public Vector2 mousePosition;
		public int button;
		public KeyCode keyCode;
		public char character;
		public bool shift, control, alt;
		public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
		public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseDrag; } }
		public void Use() { type = EventType.Used; }
		public static Event current { get; internal set; }
	}

	public static class GUIUtility
	{
		public static int hotControl, keyboardControl;
		/// <summary>
		/// Returns the point unchanged, unlike Unity, which converts it through the current GUI
		/// clip and matrix.
		/// </summary>
		public static Vector2 ScreenToGUIPoint(Vector2 p) { return p; }
	}

	public static class GUI
	{
		static GUISkin defaultSkin, currentSkin;
		public static GUISkin skin
		{
			get { return currentSkin ?? (defaultSkin ?? (defaultSkin = ScriptableObject.CreateInstance<GUISkin>())); }
			set { currentSkin = value; }
		}
		public static Color color = Color.white, contentColor = Color.white, backgroundColor = Color.white;
		public static int depth;
		public static string tooltip = "";
		/// <summary>
		/// Never applied to any recorded rectangle, unlike Unity, which transforms every control
		/// drawn by it.
		/// </summary>
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool enabled = true, changed;

		static List<GUIRecord> frame = new List<GUIRecord>(), last = new List<GUIRecord>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;
		static MonoBehaviour owner;
		static int ordinal;
		static string nextName, focusName;

		// the host's actions, aimed at the last frame's controls
		static GUIRecord clickTarget, focusTarget;
		static Vector2? sliderPoint;
		static string typedText;

		/// <summary>The controls drawn in the last frame, in drawing order.</summary>
		public static List<GUIRecord> lastFrame { get { return last; } }

		internal static void Reset()
		{
			frame = new List<GUIRecord>(); last = new List<GUIRecord>();
			clickTarget = focusTarget = null; sliderPoint = null; typedText = null; nextName = focusName = null;
			defaultSkin = null; currentSkin = null;
		}

		/// <summary>The screen of the last frame as text, a control a line.</summary>
		public static string ScreenText()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GUIRecord r in last)
				if ((r.text != "" && !(r.kind == "Texture" && r.text == "[image]")) || r.clickable) sb.AppendLine(r.ToString());
			return sb.ToString();
		}

		static GUIRecord Topmost(Predicate<GUIRecord> match)
		{
			GUIRecord best = null;
			foreach (GUIRecord r in last)
				if (r.clickable && match(r) && (best == null || r.depth <= best.depth)) best = r;
			return best;
		}

		static void Aim(GUIRecord target, Vector2 point)
		{
			clickTarget = target;
			if (target != null && target.kind == "TextField") focusTarget = target;
			Input.HostMouse(new Vector3(point.x, Screen.height - point.y, 0));
			Input.HostPress(KeyCode.Mouse0);
		}

		/// <summary>Clicks, in the next frame, the button, toggle or text field of the last frame whose text holds the given text.</summary>
		public static bool HostClick(string text)
		{
			GUIRecord r = Topmost(c => c.text == text) ?? Topmost(c => c.text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
			if (r == null) return false;
			sliderPoint = null;
			Aim(r, r.rect.center);
			return true;
		}

		/// <summary>Clicks at a point of the screen (GUI coordinates, y from the top) in the next frame.</summary>
		public static void HostClickAt(float x, float y)
		{
			Vector2 p = new Vector2(x, y);
			GUIRecord r = Topmost(c => c.rect.Contains(p));
			sliderPoint = r != null && r.kind == "Slider" ? (Vector2?)p : null;
			Aim(r, p);
		}

		/// <summary>Types text into the text field last clicked, else into the first one drawn.</summary>
		public static void HostType(string text) { typedText = (typedText ?? "") + text; }

		internal static void BeginFrame()
		{
			frame = new List<GUIRecord>();
			Event e = new Event { mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) };
			e.shift = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
			e.control = Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
			e.alt = Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt);
			foreach (KeyCode k in Enum.GetValues(typeof(KeyCode)))
				if (k != KeyCode.None && k < KeyCode.Mouse0 && Input.GetKeyDown(k)) { e.type = EventType.KeyDown; e.keyCode = k; break; }
			if (e.type == EventType.Repaint && Input.GetMouseButtonDown(0)) { e.type = EventType.MouseDown; e.button = 0; }
			Event.current = e;
		}

		internal static void BeginBehaviour(MonoBehaviour b)
		{
			owner = b; ordinal = 0; offset = Vector2.zero; groups.Clear();
			currentSkin = null; color = contentColor = backgroundColor = Color.white; enabled = true; matrix = Matrix4x4.identity;
			tooltip = ""; depth = 0; changed = false;
		}
		internal static void EndBehaviour(MonoBehaviour b) { owner = null; }

		internal static void EndFrame()
		{
			// An action aimed at a control that wasn't drawn again is dropped.
			clickTarget = null; sliderPoint = null;
			if (typedText != null && !frame.Exists(r => r.kind == "TextField")) typedText = null;
			// A focused field that is no longer drawn (its window closed, its scene left) loses the focus.
			if (focusTarget != null && !frame.Exists(r => Same(r, focusTarget))) focusTarget = null;
			last = frame;
		}

		internal static void RecordText(GUIText t)
		{
			Vector3 p = t.transform.position;
			frame.Add(new GUIRecord { kind = "GUIText", text = t.text, rect = new Rect(p.x * Screen.width + t.pixelOffset.x, (1f - p.y) * Screen.height - t.pixelOffset.y, 0, 0) });
		}

		static GUIRecord Record(string kind, Rect r, string text, bool clickable)
		{
			GUIRecord rec = new GUIRecord
			{
				kind = kind, text = text ?? "", depth = depth, owner = owner, clickable = clickable, controlName = nextName,
				rect = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height),
			};
			nextName = null;
			if (clickable) rec.ordinal = ordinal++;
			frame.Add(rec);
			return rec;
		}

		static bool Same(GUIRecord a, GUIRecord b)
		{
			return a != null && b != null && a.owner == (object)b.owner && a.ordinal == b.ordinal && a.kind == b.kind;
		}

		static bool Clicked(GUIRecord rec)
		{
			if (!Same(rec, clickTarget) || !enabled) return false;
			clickTarget = null;
			changed = true;
			return true;
		}

		static void Hover(GUIRecord rec, GUIContent content)
		{
			if (content != null && content.tooltip != "" && Event.current != null && rec.rect.Contains(Event.current.mousePosition))
				tooltip = content.tooltip;
		}

		static string Text(Texture t) { return t == null ? "" : string.IsNullOrEmpty(t.name) ? "[image]" : t.name; }

		// ---- groups ----
		public static void BeginGroup(Rect r) { groups.Push(offset); offset = new Vector2(offset.x + r.x, offset.y + r.y); }
		/// <summary>
		/// The style or content is ignored and no background is recorded, unlike Unity, which draws
		/// it behind the group.
		/// </summary>
		public static void BeginGroup(Rect r, GUIStyle style) { BeginGroup(r); }
		public static void BeginGroup(Rect r, string text) { BeginGroup(r); }
		public static void BeginGroup(Rect r, Texture image) { BeginGroup(r); }
		public static void BeginGroup(Rect r, GUIContent content) { BeginGroup(r); }
		public static void EndGroup() { offset = groups.Count > 0 ? groups.Pop() : Vector2.zero; }

		// ---- labels and boxes ----
		public static void Label(Rect r, string text) { Record("Label", r, text, false); }
		/// <summary>
		/// The style is dropped here and in the other style overloads below, so font, alignment and
		/// colors never reach the recorded text as they would in Unity's drawing.
		/// </summary>
		public static void Label(Rect r, string text, GUIStyle style) { Label(r, text); }
		public static void Label(Rect r, Texture image) { Record("Label", r, Text(image), false); }
		public static void Label(Rect r, Texture image, GUIStyle style) { Label(r, image); }
		public static void Label(Rect r, GUIContent content) { Hover(Record("Label", r, content.Shown(), false), content); }
		public static void Label(Rect r, GUIContent content, GUIStyle style) { Label(r, content); }
		public static void Box(Rect r, string text) { Record("Box", r, text, false); }
		public static void Box(Rect r, string text, GUIStyle style) { Box(r, text); }
		public static void Box(Rect r, Texture image) { Record("Box", r, Text(image), false); }
		public static void Box(Rect r, Texture image, GUIStyle style) { Box(r, image); }
		public static void Box(Rect r, GUIContent content) { Hover(Record("Box", r, content.Shown(), false), content); }
		public static void Box(Rect r, GUIContent content, GUIStyle style) { Box(r, content); }
		public static void DrawTexture(Rect r, Texture image) { Record("Texture", r, Text(image), false); }
		/// <summary>
		/// Scale mode, alpha blending and aspect are ignored, while Unity uses them to fit the
		/// image into the rectangle.
		/// </summary>
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode) { DrawTexture(r, image); }
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend) { DrawTexture(r, image); }
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend, float aspect) { DrawTexture(r, image); }

		// ---- buttons ----
		public static bool Button(Rect r, GUIContent content, GUIStyle style)
		{
			// a late-bound Button(rect, null) (an empty slot's image) lands here: an empty button, as a null text or image
			content = content ?? GUIContent.none;
			GUIRecord rec = Record("Button", r, content.Shown(), true);
			Hover(rec, content);
			return Clicked(rec);
		}
		public static bool Button(Rect r, GUIContent content) { return Button(r, content, null); }
		public static bool Button(Rect r, string text) { return Button(r, new GUIContent(text), null); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Button(r, new GUIContent(text), style); }
		public static bool Button(Rect r, Texture image) { return Button(r, new GUIContent(image), null); }
		public static bool Button(Rect r, Texture image, GUIStyle style) { return Button(r, new GUIContent(image), style); }
		/// <summary>
		/// Returns true only in the one frame that answers a host click, unlike Unity, which
		/// returns true on every frame while the mouse stays pressed on it.
		/// </summary>
		public static bool RepeatButton(Rect r, GUIContent content, GUIStyle style)
		{
			GUIRecord rec = Record("RepeatButton", r, content.Shown(), true);
			Hover(rec, content);
			return Clicked(rec);
		}
		public static bool RepeatButton(Rect r, string text) { return RepeatButton(r, new GUIContent(text), null); }
		public static bool RepeatButton(Rect r, string text, GUIStyle style) { return RepeatButton(r, new GUIContent(text), style); }
		public static bool RepeatButton(Rect r, Texture image) { return RepeatButton(r, new GUIContent(image), null); }
		public static bool RepeatButton(Rect r, Texture image, GUIStyle style) { return RepeatButton(r, new GUIContent(image), style); }
		public static bool RepeatButton(Rect r, GUIContent content) { return RepeatButton(r, content, null); }

		public static bool Toggle(Rect r, bool value, GUIContent content, GUIStyle style)
		{
			GUIRecord rec = Record("Toggle", r, content.Shown() + (value ? " [x]" : " [ ]"), true);
			Hover(rec, content);
			return Clicked(rec) ? !value : value;
		}
		public static bool Toggle(Rect r, bool value, GUIContent content) { return Toggle(r, value, content, null); }
		public static bool Toggle(Rect r, bool value, string text) { return Toggle(r, value, new GUIContent(text), null); }
		public static bool Toggle(Rect r, bool value, string text, GUIStyle style) { return Toggle(r, value, new GUIContent(text), style); }
		public static bool Toggle(Rect r, bool value, Texture image) { return Toggle(r, value, new GUIContent(image), null); }
		public static bool Toggle(Rect r, bool value, Texture image, GUIStyle style) { return Toggle(r, value, new GUIContent(image), style); }

		// ---- text fields ----
		public static string TextField(Rect r, string text) { return TextField(r, text, -1, null); }
		public static string TextField(Rect r, string text, int maxLength) { return TextField(r, text, maxLength, null); }
		public static string TextField(Rect r, string text, GUIStyle style) { return TextField(r, text, -1, style); }
		public static string TextField(Rect r, string text, int maxLength, GUIStyle style)
		{
			text = text ?? "";
			GUIRecord rec = Record("TextField", r, text, true);
			if (Clicked(rec) || (focusName != null && rec.controlName == focusName)) { focusTarget = rec; focusName = null; }
			if (typedText != null && (Same(rec, focusTarget) || (focusTarget == null && !frame.Exists(x => x != rec && x.kind == "TextField"))))
			{
				focusTarget = rec;
				text += typedText;
				typedText = null;
				if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
				rec.text = text;
				changed = true;
			}
			return text;
		}
		public static string TextArea(Rect r, string text) { return TextField(r, text, -1, null); }
		public static string TextArea(Rect r, string text, GUIStyle style) { return TextField(r, text, -1, style); }
		public static string TextArea(Rect r, string text, int maxLength) { return TextField(r, text, maxLength, null); }
		public static void SetNextControlName(string name) { nextName = name; }
		public static void FocusControl(string name) { focusName = name; }
		public static string GetNameOfFocusedControl() { return focusTarget != null ? focusTarget.controlName ?? "" : ""; }

		// ---- sliders ----
		public static float HorizontalSlider(Rect r, float value, float leftValue, float rightValue)
		{
			GUIRecord rec = Record("Slider", r, value.ToString("0.##"), true);
			Vector2? p = sliderPoint;
			if (Clicked(rec) && p.HasValue)
			{
				value = leftValue + (rightValue - leftValue) * Mathf.Clamp01((p.Value.x - rec.rect.x) / Mathf.Max(1f, rec.rect.width));
				rec.text = value.ToString("0.##");
			}
			return value;
		}
		public static float HorizontalSlider(Rect r, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			return HorizontalSlider(r, value, leftValue, rightValue);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are plain fields fixed at 1280×720 that any code can assign, unlike Unity, where
		/// width and height are read-only and report the actual window size.
		/// </summary>
		public static int width = 1280, height = 720;
		public static bool lockCursor, showCursor = true, fullScreen;
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		public static Texture2D texture;
		/// <summary>
		/// Only stores the texture, ignoring hotspot and mode, and unlike Unity no cursor changes.
		/// </summary>
		public static void SetCursor(Texture2D tex, Vector2 hotspot, CursorMode mode) { texture = tex; }
	}
}
