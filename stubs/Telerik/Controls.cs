// Stand-in for Telerik UI for WinForms: the simple Rad* controls (button, label, text boxes, check
// and radio buttons, date picker, panel, group box, separator). Each derives from the matching
// System.Windows.Forms control and keeps an element tree for the designer's GetChildAt chains.
// Written from selveLin's callers only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>Element under a panel's root: its first child is the fill.</summary>
    public class RadPanelElement : LightVisualElement
    {
        public RadPanelElement()
        {
            Fill = AddChild(new FillPrimitive());
            AddChild(new BorderPrimitive());
        }

        internal FillPrimitive Fill { get; }
    }

    public class RadButton : Button, ISupportInitialize
    {
        private bool syncing;

        public RadButton()
        {
            RootElement = new RootRadElement();
            ButtonElement = RootElement.AddChild(new RadButtonElement());
            RootElement.ValueChanged += OnElementValueChanged;
            UseVisualStyleBackColor = false;
        }

        public RootRadElement RootElement { get; }

        public RadButtonElement ButtonElement { get; }

        /// <summary>
        /// ThemeName is only stored in this stub and changes nothing on screen, whereas Telerik
        /// controls apply the named theme's styling when it is set; the same holds for ThemeName on
        /// every control in this file.
        /// </summary>
        public string ThemeName { get; set; }

        /// <summary>
        /// EnableAnimations is kept but has no effect in this stub, while in Telerik it turns the
        /// button's element animations on or off.
        /// </summary>
        public bool EnableAnimations { get; set; }

        public override string Text
        {
            get => ButtonElement == null ? base.Text : ButtonElement.Text;
            set
            {
                if (ButtonElement == null)
                    base.Text = value;
                else
                    ButtonElement.Text = value;
            }
        }

        public new Image Image
        {
            get => ButtonElement.Image;
            set => ButtonElement.Image = value;
        }

        public DisplayStyle DisplayStyle
        {
            get => ButtonElement.DisplayStyle;
            set => ButtonElement.DisplayStyle = value;
        }

        public ContentAlignment TextAlignment
        {
            get => ButtonElement.TextAlignment;
            set => ButtonElement.TextAlignment = value;
        }

        public ContentAlignment ImageAlignment
        {
            get => ButtonElement.ImageAlignment;
            set => ButtonElement.ImageAlignment = value;
        }

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        /// <summary>
        /// BeginInit and EndInit do nothing here or in any control in this file; Telerik's controls
        /// use the pair to hold back layout and theming until initialization ends.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void OnElementValueChanged(RadElement element, RadProperty property)
        {
            if (syncing)
                return;
            syncing = true;
            try
            {
                var b = ButtonElement;
                if (element == b)
                {
                    if (property == RadItem.TextProperty || property == RadButtonItem.DisplayStyleProperty || property == RadButtonItem.ImageProperty)
                    {
                        base.Text = b.DisplayStyle == DisplayStyle.Image || b.DisplayStyle == DisplayStyle.None ? string.Empty : b.Text;
                        base.Image = b.DisplayStyle == DisplayStyle.Text || b.DisplayStyle == DisplayStyle.None ? null : b.Image;
                        TextImageRelation = base.Image != null && base.Text.Length > 0 ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay;
                    }
                    else if (property == RadElement.PaddingProperty)
                        base.Padding = b.Padding;
                    else if (property == RadButtonItem.TextAlignmentProperty)
                        TextAlign = b.TextAlignment;
                    else if (property == RadButtonItem.ImageAlignmentProperty)
                        base.ImageAlign = b.ImageAlignment;
                    else if (property == VisualElement.ForeColorProperty && !b.ForeColor.IsEmpty)
                        base.ForeColor = b.ForeColor;
                    else if (property == VisualElement.FontProperty && b.Font != null)
                        base.Font = b.Font;
                    else if (property == RadButtonElement.ShowBorderProperty)
                    {
                        FlatStyle = b.ShowBorder ? FlatStyle.Standard : FlatStyle.Flat;
                        FlatAppearance.BorderSize = b.ShowBorder ? 1 : 0;
                    }
                    else if (property == RadElement.EnabledProperty)
                        base.Enabled = b.Enabled;
                }
                else if (element == b.ButtonFillElement)
                {
                    if (property == VisualElement.BackColorProperty && !b.ButtonFillElement.BackColor.IsEmpty)
                        base.BackColor = b.ButtonFillElement.BackColor;
                    else if (property == RadElement.VisibilityProperty && b.ButtonFillElement.Visibility != ElementVisibility.Visible)
                    {
                        FlatStyle = FlatStyle.Flat;
                        base.BackColor = Parent != null ? Parent.BackColor : SystemColors.Control;
                    }
                }
            }
            finally
            {
                syncing = false;
            }
        }
    }

    public class RadLabel : Label, ISupportInitialize
    {
        private bool syncing;

        public RadLabel()
        {
            RootElement = new RootRadElement();
            LabelElement = RootElement.AddChild(new RadLabelElement());
            RootElement.ValueChanged += OnElementValueChanged;
            AutoSize = true;
        }

        public RootRadElement RootElement { get; }

        public RadLabelElement LabelElement { get; }

        public string ThemeName { get; set; }

        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                if (LabelElement != null)
                    LabelElement.Text = value;
            }
        }

        public ContentAlignment TextAlignment
        {
            get => LabelElement.TextAlignment;
            set => LabelElement.TextAlignment = value;
        }

        public bool BorderVisible
        {
            get => LabelElement.BorderVisible;
            set => LabelElement.BorderVisible = value;
        }

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void OnElementValueChanged(RadElement element, RadProperty property)
        {
            if (syncing || element != LabelElement)
                return;
            syncing = true;
            try
            {
                var l = LabelElement;
                if (property == RadItem.TextProperty)
                    base.Text = l.Text;
                else if (property == LightVisualElement.TextAlignmentProperty)
                    TextAlign = l.TextAlignment;
                else if (property == RadLabelElement.BorderVisibleProperty)
                    BorderStyle = l.BorderVisible ? BorderStyle.FixedSingle : BorderStyle.None;
                else if (property == RadElement.PaddingProperty)
                    Padding = l.Padding;
                else if (property == VisualElement.ForeColorProperty && !l.ForeColor.IsEmpty)
                    ForeColor = l.ForeColor;
                else if (property == VisualElement.BackColorProperty && !l.BackColor.IsEmpty)
                    BackColor = l.BackColor;
            }
            finally
            {
                syncing = false;
            }
        }
    }

    public class RadTextBox : TextBox, ISupportInitialize
    {
        public RadTextBox()
        {
            RootElement = new RootRadElement();
        }

        public RootRadElement RootElement { get; }

        public string ThemeName { get; set; }

        /// <summary>Hint shown while the box is empty (kept; plain TextBox has no cue painting).</summary>
        public string NullText { get; set; }

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public enum MaskType { None, NumericMask }

    /// <summary>Text box whose NumericMask lets only digits through.</summary>
    public class RadMaskedEditBox : TextBox, ISupportInitialize
    {
        public RadMaskedEditBox()
        {
            RootElement = new RootRadElement();
        }

        public RootRadElement RootElement { get; }

        public string ThemeName { get; set; }

        public MaskType MaskType { get; set; }

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (MaskType == MaskType.NumericMask && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    public class RadCheckBox : CheckBox, ISupportInitialize
    {
        public RadCheckBox()
        {
            RootElement = new RootRadElement();
        }

        public RootRadElement RootElement { get; }

        public string ThemeName { get; set; }

        public bool IsChecked
        {
            get => Checked;
            set => Checked = value;
        }

        public ToggleState ToggleState
        {
            get => CheckState == CheckState.Checked ? ToggleState.On : CheckState == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off;
            set => CheckState = value == ToggleState.On ? CheckState.Checked : value == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked;
        }

        public event StateChangedEventHandler ToggleStateChanged;

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(ToggleState));
        }
    }

    public class RadRadioButton : RadioButton, ISupportInitialize
    {
        public RadRadioButton()
        {
            RootElement = new RootRadElement();
        }

        public RootRadElement RootElement { get; }

        public string ThemeName { get; set; }

        public bool IsChecked
        {
            get => Checked;
            set => Checked = value;
        }

        public ToggleState ToggleState
        {
            get => Checked ? ToggleState.On : ToggleState.Off;
            set => Checked = value == ToggleState.On;
        }

        public CheckState CheckState
        {
            get => Checked ? CheckState.Checked : CheckState.Unchecked;
            set => Checked = value == CheckState.Checked;
        }

        public event StateChangedEventHandler ToggleStateChanged;

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(ToggleState));
        }
    }

    public class RadDateTimePicker : DateTimePicker, ISupportInitialize
    {
        private CultureInfo culture = CultureInfo.CurrentCulture;

        public RadDateTimePicker()
        {
            RootElement = new RootRadElement();
        }

        public RootRadElement RootElement { get; }

        public string ThemeName { get; set; }

        /// <summary>Culture of the calendar; the shown format comes from Format/CustomFormat.</summary>
        public CultureInfo Culture
        {
            get => culture;
            set => culture = value ?? CultureInfo.CurrentCulture;
        }

        /// <summary>The value standing for "no date".</summary>
        public DateTime NullDate { get; set; }

        private DateTime? altDeger;

        /// <summary>
        /// Takes any date, as the designer writes DateTime.MinValue: a date below the underlying
        /// picker's range is kept and given back while the picker shows its lowest date.
        /// </summary>
        public new DateTime Value
        {
            get => altDeger ?? base.Value;
            set
            {
                if (value < MinDate)
                {
                    altDeger = value;
                    base.Value = MinDate;
                }
                else
                {
                    altDeger = null;
                    base.Value = value;
                }
            }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (altDeger != null && base.Value != MinDate)
                altDeger = null;
            base.OnValueChanged(eventargs);
        }

        /// <summary>
        /// Setting Cancel on the Opening arguments has no effect here, since OnDropDown opens the
        /// calendar after raising the event anyway; in Telerik, cancelling Opening keeps the popup
        /// closed.
        /// </summary>
        public event CancelEventHandler Opening;

        public event RadPopupClosedEventHandler Closed;

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnDropDown(EventArgs eventargs)
        {
            Opening?.Invoke(this, new CancelEventArgs());
            base.OnDropDown(eventargs);
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            base.OnCloseUp(eventargs);
            // The close reason is always Mouse in this stub, whatever closed the calendar, while
            // Telerik reports the actual reason, such as Keyboard or CloseCalled.
            Closed?.Invoke(this, new RadPopupClosedEventArgs(RadPopupCloseReason.Mouse));
        }
    }

    public class RadPanel : Panel, ISupportInitialize
    {
        private bool syncing;

        public RadPanel()
        {
            RootElement = new RootRadElement();
            PanelElement = RootElement.AddChild(new RadPanelElement());
            RootElement.ValueChanged += OnElementValueChanged;
        }

        public RootRadElement RootElement { get; }

        public RadPanelElement PanelElement { get; }

        public string ThemeName { get; set; }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        private void OnElementValueChanged(RadElement element, RadProperty property)
        {
            if (syncing || element != PanelElement.Fill || property != VisualElement.BackColorProperty || PanelElement.Fill.BackColor.IsEmpty)
                return;
            syncing = true;
            BackColor = PanelElement.Fill.BackColor;
            syncing = false;
        }
    }

    public enum HeaderAlignment { Near, Center, Far }

    /// <summary>
    /// Element under a group box's root: [0] header box, whose [0] is the header visual, whose
    /// [0] is the border and [1] the caption element with the fill as its [0].
    /// </summary>
    public class GroupBoxVisualElement : LightVisualElement
    {
        public GroupBoxVisualElement()
        {
            var header = AddChild(new LightVisualElement());
            var headerVisual = header.AddChild(new LightVisualElement());
            headerVisual.AddChild(new BorderPrimitive());
            var caption = headerVisual.AddChild(new LightVisualElement());
            caption.AddChild(new FillPrimitive());
        }
    }

    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        public RadGroupBox()
        {
            RootElement = new RootRadElement();
            RootElement.AddChild(new GroupBoxVisualElement());
        }

        public RootRadElement RootElement { get; }

        public string ThemeName { get; set; }

        public string HeaderText
        {
            get => Text;
            set => Text = value;
        }

        /// <summary>
        /// HeaderAlignment, HeaderMargin and HeaderTextAlignment are only stored, and the caption
        /// stays where GroupBox draws it, whereas Telerik's group box places and aligns its header
        /// by them.
        /// </summary>
        public HeaderAlignment HeaderAlignment { get; set; }

        public Padding HeaderMargin { get; set; }

        public ContentAlignment HeaderTextAlignment { get; set; }

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SeparatorElement : LightVisualElement
    {
        public Color BackColor2 { get; set; }

        public Color BackColor3 { get; set; }

        public Color BackColor4 { get; set; }
    }

    /// <summary>A thin line across (Horizontal) or down (Vertical) the control.</summary>
    public class RadSeparator : Control, ISupportInitialize
    {
        private Orientation orientation = Orientation.Horizontal;

        public RadSeparator()
        {
            RootElement = new RootRadElement();
            SeparatorElement = RootElement.AddChild(new SeparatorElement());
            RootElement.ValueChanged += (e, p) => Invalidate();
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public RootRadElement RootElement { get; }

        public SeparatorElement SeparatorElement { get; }

        public string ThemeName { get; set; }

        public Orientation Orientation
        {
            get => orientation;
            set
            {
                orientation = value;
                Invalidate();
            }
        }

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var color = SeparatorElement.BackColor.IsEmpty ? SystemColors.ControlDark : SeparatorElement.BackColor;
            using (var pen = new Pen(color))
            {
                if (orientation == Orientation.Horizontal)
                    e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
                else
                    e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
            }
        }
    }
}
