// Stand-in for the DevExpress WinForms controls, which no package registry serves: small controls built on
// System.Windows.Forms that do the work the utility asks of them. Painting settings that mean nothing to
// this renderer (skins, DirectX, per-monitor DPI) do nothing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        /// <summary>
        /// This does nothing in this stub; in DevExpress it switches the skin of the controls that
        /// follow the default look and feel.
        /// </summary>
        public void SetSkinStyle(string skinName) { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }
}

namespace DevExpress.XtraEditors
{
    public static class WindowsFormsSettings
    {
        /// <summary>
        /// This and SetPerMonitorDpiAware do nothing here, while DevExpress turns on DirectX
        /// painting and per-monitor DPI awareness.
        /// </summary>
        public static void ForceDirectXPaint() { }
        public static void SetPerMonitorDpiAware() { }
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// This shows the plain WinForms message box, not the skinned DevExpress one.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(text, caption, buttons, icon);
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }

        public FormIconOptions IconOptions { get; }

        public class FormIconOptions
        {
            private readonly Form form;

            internal FormIconOptions(Form form) { this.form = form; }

            public Icon Icon { get => form.Icon; set => form.Icon = value; }

            public Image Image { set => form.Icon = Icon.FromHandle(((Bitmap)value).GetHicon()); }
        }
    }

    public class XtraOpenFileDialog : CommonDialog
    {
        public string Filter { get; set; }
        public bool RestoreDirectory { get; set; }
        public string FileName { get; set; } = "";

        public override void Reset()
        {
            Filter = null;
            RestoreDirectory = false;
            FileName = "";
        }

        /// <summary>
        /// hwndOwner is ignored in this stub, so the dialog is shown with no owner window passed to
        /// it.
        /// </summary>
        protected override bool RunDialog(IntPtr hwndOwner)
        {
            using (var dialog = new OpenFileDialog { Filter = Filter, RestoreDirectory = RestoreDirectory, FileName = FileName })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                FileName = dialog.FileName;
                return true;
            }
        }
    }

    // Appearance.BackColor paints the control's background once Appearance.Options.UseBackColor is set.
    public class AppearanceObject
    {
        private readonly Control control;
        private Color backColor;

        internal AppearanceObject(Control control)
        {
            this.control = control;
            Options = new AppearanceOptions(this);
        }

        public Color BackColor { get => backColor; set { backColor = value; Apply(); } }
        public AppearanceOptions Options { get; }

        internal void Apply() => control.BackColor = Options.UseBackColor ? backColor : Color.Empty;

        public class AppearanceOptions
        {
            private readonly AppearanceObject appearance;
            private bool useBackColor;

            internal AppearanceOptions(AppearanceObject appearance) { this.appearance = appearance; }

            public bool UseBackColor { get => useBackColor; set { useBackColor = value; appearance.Apply(); } }
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new TextEditProperties(this); }

        public TextEditProperties Properties { get; }

        public class TextEditProperties : ISupportInitialize
        {
            private readonly TextBox box;
            private bool useReadOnlyAppearance = true;

            internal TextEditProperties(TextBox box) { this.box = box; }

            public bool ReadOnly { get => box.ReadOnly; set { box.ReadOnly = value; Apply(); } }
            public bool UseReadOnlyAppearance { get => useReadOnlyAppearance; set { useReadOnlyAppearance = value; Apply(); } }
            public bool UseSystemPasswordChar { get => box.UseSystemPasswordChar; set => box.UseSystemPasswordChar = value; }

            // A read-only editor keeps the look of an editable one unless UseReadOnlyAppearance is set.
            private void Apply() => box.BackColor = box.ReadOnly && !useReadOnlyAppearance ? SystemColors.Window : Color.Empty;

            public void BeginInit() { }
            public void EndInit() { }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { Appearance = new AppearanceObject(this); }

        public AppearanceObject Appearance { get; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private DevExpress.XtraEditors.Controls.BorderStyles borderStyle;

        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }

        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout();
    }
}

namespace DevExpress.XtraWaitForm
{
    // A panel that shows a wait caption while work goes on behind it.
    public class ProgressPanel : Control
    {
        public ProgressPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            Appearance = new XtraEditors.AppearanceObject(this);
        }

        public XtraEditors.AppearanceObject Appearance { get; }
        public ContentAlignment ContentAlignment { get; set; } = ContentAlignment.MiddleLeft;

        /// <summary>
        /// This always draws the fixed words "Please Wait" and "Loading ..." with no animated
        /// indicator; the DevExpress panel animates and draws its Caption and Description
        /// properties, which this stub lacks.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int alignment = (int)ContentAlignment;
            var format = new StringFormat
            {
                Alignment = (alignment & 0x444) != 0 ? StringAlignment.Far : (alignment & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Near,
                LineAlignment = alignment >= 0x100 ? StringAlignment.Far : alignment >= 0x10 ? StringAlignment.Center : StringAlignment.Near,
            };
            using (format)
            using (var brush = new SolidBrush(ForeColor))
                e.Graphics.DrawString("Please Wait" + Environment.NewLine + "Loading ...", Font, brush, ClientRectangle, format);
        }
    }
}
