// Stand-in for Telerik UI for WinForms: the element tree (RadElement and the visual elements and
// primitives the designer code reaches through GetChildAt chains), the property store behind
// ResetValue, and the shared enums and event args. Written from selveLin's callers only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum ElementVisibility { Visible, Hidden, Collapsed }

    public enum DisplayStyle { None, Text, Image, ImageAndText }

    public enum GradientStyles { Solid, Linear, Radial, Glass, OfficeGlass, OfficeGlassRect, Vista, Gel }

    [Flags]
    public enum ValueResetFlags { None = 0, Local = 1, Style = 2, Animation = 4, All = Local | Style | Animation }

    /// <summary>Key of a value kept in an element's property store.</summary>
    public sealed class RadProperty
    {
        internal RadProperty(string name, object defaultValue)
        {
            Name = name;
            DefaultValue = defaultValue;
        }

        public string Name { get; }

        internal object DefaultValue { get; }

        public override string ToString() => Name;
    }

    public class RadElementCollection : List<RadElement>
    {
    }

    /// <summary>Base of the element tree. Values live in a local store so ResetValue can undo them.</summary>
    public class RadElement
    {
        public static readonly RadProperty VisibilityProperty = new RadProperty("Visibility", ElementVisibility.Visible);
        public static readonly RadProperty EnabledProperty = new RadProperty("Enabled", true);
        public static readonly RadProperty PaddingProperty = new RadProperty("Padding", Padding.Empty);
        public static readonly RadProperty MarginProperty = new RadProperty("Margin", Padding.Empty);

        private readonly Dictionary<RadProperty, object> values = new Dictionary<RadProperty, object>();

        public RadElement()
        {
            Children = new RadElementCollection();
        }

        /// <summary>Raised (inside the stand-in) after a value changed, so the hosting control can follow it.</summary>
        internal event Action<RadElement, RadProperty> ValueChanged;

        public RadElementCollection Children { get; }

        public RadElement Parent { get; private set; }

        public string Name { get; set; }

        /// <summary>
        /// StretchHorizontally and StretchVertically are stored only, with no layout reading them
        /// in this stub. Telerik's layout uses them to decide whether an element fills its slot.
        /// </summary>
        public bool StretchHorizontally { get; set; }

        public bool StretchVertically { get; set; }

        public ElementVisibility Visibility
        {
            get => (ElementVisibility)GetValue(VisibilityProperty);
            set => SetValue(VisibilityProperty, value);
        }

        public bool Enabled
        {
            get => (bool)GetValue(EnabledProperty);
            set => SetValue(EnabledProperty, value);
        }

        public Padding Padding
        {
            get => (Padding)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        public Padding Margin
        {
            get => (Padding)GetValue(MarginProperty);
            set => SetValue(MarginProperty, value);
        }

        public RadElement GetChildAt(int index)
        {
            return index >= 0 && index < Children.Count ? Children[index] : null;
        }

        /// <summary>
        /// Only the Local flag has an effect here, removing the stored value so GetValue falls back
        /// to DefaultValue. The Style and Animation bits are ignored, while in Telerik they clear
        /// values that themes and animations set.
        /// </summary>
        public void ResetValue(RadProperty property, ValueResetFlags flags)
        {
            if ((flags & ValueResetFlags.Local) != 0 && values.Remove(property))
                OnValueChanged(property);
        }

        public void ResetValue(RadProperty property)
        {
            ResetValue(property, ValueResetFlags.Local);
        }

        internal object GetValue(RadProperty property)
        {
            return values.TryGetValue(property, out var v) ? v : property.DefaultValue;
        }

        internal void SetValue(RadProperty property, object value)
        {
            if (values.TryGetValue(property, out var old) && Equals(old, value))
                return;
            values[property] = value;
            OnValueChanged(property);
        }

        internal T AddChild<T>(T child) where T : RadElement
        {
            child.Parent = this;
            Children.Add(child);
            return child;
        }

        protected virtual void OnValueChanged(RadProperty property)
        {
            ValueChanged?.Invoke(this, property);
            // changes anywhere below reach the owner through the root's subscribers
            for (var p = Parent; p != null; p = p.Parent)
                p.ValueChanged?.Invoke(this, property);
        }
    }

    public class VisualElement : RadElement
    {
        public static readonly RadProperty BackColorProperty = new RadProperty("BackColor", Color.Empty);
        public static readonly RadProperty ForeColorProperty = new RadProperty("ForeColor", Color.Empty);
        public static readonly RadProperty FontProperty = new RadProperty("Font", null);

        public Color BackColor
        {
            get => (Color)GetValue(BackColorProperty);
            set => SetValue(BackColorProperty, value);
        }

        public Color ForeColor
        {
            get => (Color)GetValue(ForeColorProperty);
            set => SetValue(ForeColorProperty, value);
        }

        public Font Font
        {
            get => (Font)GetValue(FontProperty);
            set => SetValue(FontProperty, value);
        }

        /// <summary>
        /// Stored only: no shape is applied to painting or hit testing in this stub, unlike
        /// Telerik, where an element's Shape clips what it draws.
        /// </summary>
        public ElementShape Shape { get; set; }
    }

    public class RadItem : VisualElement
    {
        public static readonly RadProperty TextProperty = new RadProperty("Text", string.Empty);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value ?? string.Empty);
        }

        /// <summary>
        /// Stored only: no tooltip or accessibility text comes from these in this stub, while
        /// Telerik shows ToolTipText when the pointer rests on the item.
        /// </summary>
        public string AccessibleDescription { get; set; }

        public string ToolTipText { get; set; }

        public RadShortcutCollection Shortcuts { get; } = new RadShortcutCollection();

        public event EventHandler Click;

        /// <summary>Raises Click, as the hosting menu does when the user picks the item.</summary>
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The root of a control's element tree.</summary>
    public class RootRadElement : RadElement
    {
        /// <summary>
        /// Stored only: the control's Region is never set from the shape here, whereas in Telerik
        /// this flag clips the hosting control to the root element's Shape.
        /// </summary>
        public bool ApplyShapeToControl { get; set; }
    }

    public abstract class ElementShape
    {
    }

    public class RoundRectShape : ElementShape
    {
        public RoundRectShape(int radius)
        {
            Radius = radius;
        }

        public int Radius { get; set; }
    }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
}

namespace Telerik.WinControls.Primitives
{
    public class BasePrimitive : VisualElement
    {
    }

    public class FillPrimitive : BasePrimitive
    {
        public static readonly RadProperty NumberOfColorsProperty = new RadProperty("NumberOfColors", 2);
        public static readonly RadProperty GradientStyleProperty = new RadProperty("GradientStyle", GradientStyles.Linear);

        public int NumberOfColors
        {
            get => (int)GetValue(NumberOfColorsProperty);
            set => SetValue(NumberOfColorsProperty, value);
        }

        public GradientStyles GradientStyle
        {
            get => (GradientStyles)GetValue(GradientStyleProperty);
            set => SetValue(GradientStyleProperty, value);
        }
    }

    public class BorderPrimitive : BasePrimitive
    {
    }

    public class TextPrimitive : BasePrimitive
    {
        public static readonly RadProperty TextProperty = new RadProperty("Text", string.Empty);
        public static readonly RadProperty TextAlignmentProperty = new RadProperty("TextAlignment", ContentAlignment.MiddleLeft);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value ?? string.Empty);
        }

        public ContentAlignment TextAlignment
        {
            get => (ContentAlignment)GetValue(TextAlignmentProperty);
            set => SetValue(TextAlignmentProperty, value);
        }
    }

}

namespace Telerik.WinControls.UI
{
    using Telerik.WinControls.Enumerations;
    using Telerik.WinControls.Primitives;

    /// <summary>A visual element that paints its own fill, border, image and text.</summary>
    public class LightVisualElement : RadItem
    {
        /// <summary>
        /// LightVisualElement has no painting code of its own in this stub, so its values take
        /// effect only where a hosting control reads them. In Telerik the element draws its own
        /// fill, gradient, image and text.
        /// </summary>
        public static readonly RadProperty DrawFillProperty = new RadProperty("DrawFill", false);
        public static readonly RadProperty NumberOfColorsProperty = new RadProperty("NumberOfColors", 2);
        public static readonly RadProperty GradientStyleProperty = new RadProperty("GradientStyle", GradientStyles.Linear);
        public static readonly RadProperty ImageProperty = new RadProperty("Image", null);
        public static readonly RadProperty ImageLayoutProperty = new RadProperty("ImageLayout", ImageLayout.None);
        public static readonly RadProperty TextAlignmentProperty = new RadProperty("TextAlignment", ContentAlignment.MiddleLeft);

        public bool DrawFill
        {
            get => (bool)GetValue(DrawFillProperty);
            set => SetValue(DrawFillProperty, value);
        }

        public int NumberOfColors
        {
            get => (int)GetValue(NumberOfColorsProperty);
            set => SetValue(NumberOfColorsProperty, value);
        }

        public GradientStyles GradientStyle
        {
            get => (GradientStyles)GetValue(GradientStyleProperty);
            set => SetValue(GradientStyleProperty, value);
        }

        public Image Image
        {
            get => (Image)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public ImageLayout ImageLayout
        {
            get => (ImageLayout)GetValue(ImageLayoutProperty);
            set => SetValue(ImageLayoutProperty, value);
        }

        public ContentAlignment TextAlignment
        {
            get => (ContentAlignment)GetValue(TextAlignmentProperty);
            set => SetValue(TextAlignmentProperty, value);
        }
    }

    /// <summary>Layout holder inside a button element; its first child is the fill.</summary>
    public class ButtonLayoutElement : RadElement
    {
    }

    public class RadButtonItem : RadItem
    {
        public static readonly RadProperty ImageProperty = new RadProperty("Image", null);
        public static readonly RadProperty DisplayStyleProperty = new RadProperty("DisplayStyle", DisplayStyle.ImageAndText);
        public static readonly RadProperty TextAlignmentProperty = new RadProperty("TextAlignment", ContentAlignment.MiddleCenter);
        public static readonly RadProperty ImageAlignmentProperty = new RadProperty("ImageAlignment", ContentAlignment.MiddleLeft);

        public Image Image
        {
            get => (Image)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public DisplayStyle DisplayStyle
        {
            get => (DisplayStyle)GetValue(DisplayStyleProperty);
            set => SetValue(DisplayStyleProperty, value);
        }

        public ContentAlignment TextAlignment
        {
            get => (ContentAlignment)GetValue(TextAlignmentProperty);
            set => SetValue(TextAlignmentProperty, value);
        }

        public ContentAlignment ImageAlignment
        {
            get => (ContentAlignment)GetValue(ImageAlignmentProperty);
            set => SetValue(ImageAlignmentProperty, value);
        }
    }

    /// <summary>Button element: children are [0] layout (whose [0] is the FillPrimitive), [1] border.</summary>
    public class RadButtonElement : RadButtonItem
    {
        public static readonly RadProperty ShowBorderProperty = new RadProperty("ShowBorder", true);

        public RadButtonElement()
        {
            var layout = AddChild(new ButtonLayoutElement());
            ButtonFillElement = layout.AddChild(new FillPrimitive());
            BorderElement = AddChild(new BorderPrimitive());
        }

        public FillPrimitive ButtonFillElement { get; }

        public BorderPrimitive BorderElement { get; }

        public bool ShowBorder
        {
            get => (bool)GetValue(ShowBorderProperty);
            set => SetValue(ShowBorderProperty, value);
        }
    }

    public class RadToggleButtonElement : RadButtonElement
    {
        private ToggleState toggleState;

        /// <summary>
        /// Only a ToggleStateChanged event exists here, raised after the value is stored and only
        /// when the value differs. Telerik also raises a cancelable ToggleStateChanging before the
        /// change.
        /// </summary>
        public ToggleState ToggleState
        {
            get => toggleState;
            set
            {
                if (toggleState == value)
                    return;
                toggleState = value;
                ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(value));
            }
        }

        public event StateChangedEventHandler ToggleStateChanged;
    }

    public class RadLabelElement : LightVisualElement
    {
        public static readonly RadProperty BorderVisibleProperty = new RadProperty("BorderVisible", false);

        public RadLabelElement()
        {
            AddChild(new FillPrimitive());
            AddChild(new BorderPrimitive());
            TextPrimitive = AddChild(new TextPrimitive());
        }

        internal TextPrimitive TextPrimitive { get; }

        /// <summary>
        /// Stored only: no border is drawn from it in this stub, unlike Telerik, where it shows or
        /// hides the label's border primitive.
        /// </summary>
        public bool BorderVisible
        {
            get => (bool)GetValue(BorderVisibleProperty);
            set => SetValue(BorderVisibleProperty, value);
        }
    }

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState toggleState)
        {
            ToggleState = toggleState;
        }

        public ToggleState ToggleState { get; }
    }

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    public class RadPopupClosedEventArgs : EventArgs
    {
        public RadPopupClosedEventArgs(RadPopupCloseReason closeReason)
        {
            CloseReason = closeReason;
        }

        public RadPopupCloseReason CloseReason { get; }
    }

    public enum RadPopupCloseReason { Mouse, Keyboard, CloseCalled, AppFocusChange, ParentClosed }

    public delegate void RadPopupClosedEventHandler(object sender, RadPopupClosedEventArgs args);
}

namespace Telerik.WinControls.UI.Data
{
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; }
    }

    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);
}
