// Stand-in for the JCS ToggleSwitch control: an on/off switch drawn as a track with a knob.
// Clicking it (or pressing Space) flips Checked and raises CheckedChanged. Written from selveLin's
// callers only.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JCS
{
    public class ToggleSwitch : Control
    {
        private bool isChecked;
        private Font onFont;
        private Font offFont;

        public ToggleSwitch()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
            Size = new Size(50, 19);
        }

        public delegate void CheckedChangedDelegate(object sender, EventArgs e);

        public event CheckedChangedDelegate CheckedChanged;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                Invalidate();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Font of the "ON" text.</summary>
        public Font OnFont
        {
            get => onFont ?? Font;
            set
            {
                onFont = value;
                Invalidate();
            }
        }

        /// <summary>Font of the "OFF" text.</summary>
        public Font OffFont
        {
            get => offFont ?? Font;
            set
            {
                offFont = value;
                Invalidate();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Enabled)
            {
                Focus();
                Checked = !Checked;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Space && Enabled)
                Checked = !Checked;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        /// <summary>
        /// Draws one fixed look with hard-coded ON and OFF text. The JCS control takes its look
        /// from its Style property and its texts from OnText and OffText.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var track = new Rectangle(0, 0, Width - 1, Height - 1);
            int radius = Math.Max(1, track.Height / 2);
            Color trackColor = !Enabled ? SystemColors.ControlLight : isChecked ? Color.FromArgb(72, 160, 72) : Color.FromArgb(160, 160, 160);
            using (var path = RoundedRect(track, radius))
            using (var brush = new SolidBrush(trackColor))
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                g.FillPath(brush, path);
                g.DrawPath(pen, path);
            }

            int knobSize = track.Height - 4;
            int knobX = isChecked ? track.Right - knobSize - 2 : track.Left + 2;
            var knob = new Rectangle(knobX, track.Top + 2, knobSize, knobSize);
            using (var brush = new SolidBrush(Color.White))
                g.FillEllipse(brush, knob);

            string text = isChecked ? "ON" : "OFF";
            var textArea = isChecked
                ? new Rectangle(track.Left + 2, track.Top, knob.Left - track.Left - 2, track.Height)
                : new Rectangle(knob.Right, track.Top, track.Right - knob.Right - 2, track.Height);
            TextRenderer.DrawText(g, text, isChecked ? OnFont : OffFont, textArea, Color.White,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);

            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(g, ClientRectangle);
        }

        private static GraphicsPath RoundedRect(Rectangle r, int radius)
        {
            var path = new GraphicsPath();
            int d = Math.Min(radius * 2, Math.Min(r.Width, r.Height));
            path.AddArc(r.X, r.Y, d, d, 90, 180);
            path.AddArc(r.Right - d, r.Y, d, d, 270, 180);
            path.CloseFigure();
            return path;
        }
    }
}

namespace ToggleSwitch
{
    // The program names this namespace only in using lines; a using line needs a type in it.
    internal static class NamespaceMarker
    {
    }
}
