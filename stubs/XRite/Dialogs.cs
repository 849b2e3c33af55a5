// Stand-in for the maker's dialog library (XRite.UI.TigerStudio.Dialogs, XRite.UI.VirtualKeyboard): message, decision and value-entry boxes.
using System;
using System.Drawing;
using System.Windows.Forms;
using XRite.UI.TigerStudio;
using XRite.UI.TigerStudio.Buttons;

namespace XRite.UI.TigerStudio.Dialogs
{
    /// <summary>
    /// A message under the given title with an OK button.
    /// </summary>
    public class FrmMessageBox : FrmTemplate
    {
        private const int Gap = 16;
        private const int ButtonWidth = 100;
        private const int ButtonHeight = 32;

        public FrmMessageBox(string message, string title)
            : this(message, title, new BtnActionHighlighted { Text = "OK", DialogResult = DialogResult.OK })
        {
        }

        /// <summary>
        /// Lays out the message above the buttons, which sit in a right-aligned row; the first
        /// answers Enter and the last Escape.
        /// </summary>
        protected FrmMessageBox(string message, string title, params BtnAction[] buttons)
        {
            TitleText = title;
            CenterPanelVisible = true;
            Size textSize = TextRenderer.MeasureText(message, Font, new Size(420, 0), TextFormatFlags.WordBreak) + new Size(8, 4);
            Controls.Add(new Label { Location = new Point(Gap, TitleBarHeight + Gap), Size = textSize, Text = message });
            int width = Math.Max(textSize.Width, buttons.Length * (ButtonWidth + Gap) - Gap);
            int top = TitleBarHeight + Gap + textSize.Height + Gap;
            int left = Gap + width - (buttons.Length * (ButtonWidth + Gap) - Gap);
            foreach (BtnAction button in buttons)
            {
                button.SetBounds(left, top, ButtonWidth, ButtonHeight);
                button.ForeColor = Color.White;
                Controls.Add(button);
                left += ButtonWidth + Gap;
            }
            ClientSize = new Size(width + 2 * Gap, top + ButtonHeight + Gap);
            AcceptButton = buttons[0];
            CancelButton = buttons[buttons.Length - 1];
        }
    }

    /// <summary>
    /// A message box that asks yes or no; ShowDialog gives DialogResult.Yes or DialogResult.No.
    /// </summary>
    public class FrmDecisionBox : FrmMessageBox
    {
        private FrmDecisionBox(string message, string title)
            : base(message, title,
                new BtnActionHighlighted { Text = "Yes", DialogResult = DialogResult.Yes },
                new BtnAction { Text = "No", DialogResult = DialogResult.No })
        {
        }

        /// <param name="topMost">Whether the box stays above all other windows.</param>
        public static FrmDecisionBox CreateDecisionBoxYesNo(string message, string title, bool topMost)
        {
            return new FrmDecisionBox(message, title) { TopMost = topMost };
        }
    }
}

namespace XRite.UI.VirtualKeyboard
{
    /// <summary>
    /// The maker's on-screen keyboard edits one value; the stand-in is a small form with an edit
    /// field for the real keyboard and an OK button.
    /// </summary>
    public class FrmVirtualKeyboard : FrmTemplate
    {
        private readonly BtnEditBox _value = new BtnEditBox { Location = new Point(16, TitleBarHeight + 16), Size = new Size(320, 30), RoundCorners = 10 };

        public FrmVirtualKeyboard()
        {
            CenterPanelVisible = true;
            var ok = new BtnActionHighlighted { Text = "OK", DialogResult = DialogResult.OK, ForeColor = Color.White };
            ok.SetBounds(236, TitleBarHeight + 62, 100, 32);
            Controls.Add(_value);
            Controls.Add(ok);
            AcceptButton = ok;
            ClientSize = new Size(352, TitleBarHeight + 110);
        }

        public void SetTitle(string title)
        {
            TitleText = title;
        }

        public void SetValue(string value)
        {
            _value.Text = value;
        }

        public string GetValue()
        {
            return _value.GetValue();
        }
    }

    public class VirtualKeyboardFactory
    {
        public FrmVirtualKeyboard CreateVirtualKeyboard()
        {
            return new FrmVirtualKeyboard();
        }
    }
}
