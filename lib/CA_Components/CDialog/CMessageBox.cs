using System;
using System.Drawing;
using System.Windows.Forms;

namespace Components.CDialog
{
    /// <summary>
    /// The program's message box: a modal dialog with a text, an icon and a set of buttons, which
    /// returns the button that was pressed. GetInstances gives one shared box; a caller that needs
    /// its own owner or position makes a new one.
    /// </summary>
    public class CMessageBox : Form
    {
        /// <summary>
        /// The buttons shown. Several spellings name the same set.
        /// </summary>
        public enum buttontype
        {
            OK,
            OKCancel,
            YesNo,
            noButton,

            ok = OK,
            Ok = OK,
            _OK = OK,
            btn_ok = OK,
            OkOnly = OK,
            OKButton = OK,
            ONLY_OK = OK,
            ButtonOK = OK,
            Normal = OK,
            LOGIN_DISPLAY = OK,
            AllButton = OK,
            OKCANCEL = OKCancel,
            YESNO = YesNo,
            AllButtonQ = YesNo,
            none = noButton
        }

        /// <summary>
        /// The icon shown left of the text. Several spellings name the same icon.
        /// </summary>
        public enum iconType
        {
            None,
            Information,
            Warning,
            Error,
            Question,

            na_icon = None,
            information = Information,
            INFORMATION = Information,
            Info = Information,
            warning = Warning,
            WARNING = Warning,
            iconWarning = Warning,
            Exclamation = Warning,
            EXCLAMATION = Warning,
            error = Error,
            ERROR = Error,
            err = Error,
            error_icon = Error,
            errorIcon = Error,
            APPLICATION_ERROR = Error
        }

        private const int MAX_TEXT_WIDTH = 400;
        private const int MARGIN = 12;
        private const int BUTTON_WIDTH = 80;
        private const int BUTTON_HEIGHT = 26;

        private static CMessageBox m_Instance;

        private readonly PictureBox m_Icon = new PictureBox();
        private readonly Label m_Text = new Label();
        private readonly FlowLayoutPanel m_Buttons = new FlowLayoutPanel();

        public CMessageBox()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;

            m_Icon.SizeMode = PictureBoxSizeMode.CenterImage;
            m_Icon.Size = new Size(32, 32);
            m_Icon.Location = new Point(MARGIN, MARGIN);


            m_Buttons.FlowDirection = FlowDirection.RightToLeft;
            m_Buttons.Dock = DockStyle.Bottom;
            m_Buttons.Padding = new Padding(MARGIN, 6, MARGIN, 6);
            m_Buttons.Height = BUTTON_HEIGHT + 18;

            this.Controls.Add(m_Icon);
            this.Controls.Add(m_Text);
            this.Controls.Add(m_Buttons);
        }

        /// <summary>
        /// The shared message box. A new one is made when there is none or it was disposed.
        /// </summary>
        public static CMessageBox GetInstances()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
            {
                m_Instance = new CMessageBox();
            }
            return m_Instance;
        }

        /// <summary>
        /// Shows the text modally and returns the button pressed (Cancel when the box is closed
        /// without a button). When this box is already on screen, the text is shown in a new box,
        /// so an earlier message is not lost.
        /// </summary>
        public DialogResult showMsg(string text, buttontype type = buttontype.OK, string caption = "", iconType icon = iconType.None)
        {
            if (this.Visible)
            {
                using (CMessageBox other = new CMessageBox())
                {
                    other.StartPosition = this.StartPosition;
                    return other.showMsg(text, type, caption, icon);
                }
            }
            SetContent(text, type, caption, icon);
            return this.ShowDialog();
        }

        /// <summary>
        /// Shows the text without waiting for an answer; the box stays open until a button is
        /// pressed or the caller closes it.
        /// </summary>
        public void showMsgBox(string text, buttontype type, string caption, iconType icon)
        {
            SetContent(text, type, caption, icon);
            this.Show();
        }

        private void SetContent(string text, buttontype type, string caption, iconType icon)
        {
            this.Text = caption;
            m_Text.Text = text;
            m_Icon.Image = GetIconImage(icon);
            m_Icon.Visible = m_Icon.Image != null;

            m_Buttons.Controls.Clear();
            this.AcceptButton = null;
            this.CancelButton = null;
            switch (type)
            {
                case buttontype.OKCancel:
                    AddButtons(new string[] { "OK", "Cancel" }, new DialogResult[] { DialogResult.OK, DialogResult.Cancel });
                    break;
                case buttontype.YesNo:
                    AddButtons(new string[] { "Yes", "No" }, new DialogResult[] { DialogResult.Yes, DialogResult.No });
                    break;
                case buttontype.noButton:
                    break;
                default:
                    AddButtons(new string[] { "OK" }, new DialogResult[] { DialogResult.OK });
                    break;
            }
            bool hasButtons = m_Buttons.Controls.Count > 0;
            m_Buttons.Visible = hasButtons;

            // The text sits right of the icon; the window grows with the text and the buttons.
            int textLeft = m_Icon.Image != null ? m_Icon.Right + MARGIN : MARGIN;
            Size textSize = TextRenderer.MeasureText(text, m_Text.Font, new Size(MAX_TEXT_WIDTH, 0), TextFormatFlags.WordBreak);
            m_Text.Bounds = new Rectangle(new Point(textLeft, MARGIN), textSize);
            int buttonsWidth = m_Buttons.Controls.Count * (BUTTON_WIDTH + 6) + 2 * MARGIN;
            int width = Math.Max(textLeft + textSize.Width + MARGIN, buttonsWidth);
            int height = Math.Max(textSize.Height, m_Icon.Image != null ? m_Icon.Height : 0) + 2 * MARGIN;
            if (hasButtons)
            {
                height += m_Buttons.Height;
            }
            this.ClientSize = new Size(Math.Max(width, 200), height);
        }

        /// <summary>
        /// Adds the buttons in reading order. Enter presses the first one, Escape the last one.
        /// </summary>
        private void AddButtons(string[] texts, DialogResult[] results)
        {
            for (int i = texts.Length - 1; i >= 0; i--)
            {
                Button button = new Button();
                button.Text = texts[i];
                button.DialogResult = results[i];
                button.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
                m_Buttons.Controls.Add(button);
                if (i == 0)
                {
                    this.AcceptButton = button;
                }
                if (i == texts.Length - 1)
                {
                    this.CancelButton = button;
                }
            }
        }

        private static Image GetIconImage(iconType icon)
        {
            switch (icon)
            {
                case iconType.Information:
                    return SystemIcons.Information.ToBitmap();
                case iconType.Warning:
                    return SystemIcons.Warning.ToBitmap();
                case iconType.Error:
                    return SystemIcons.Error.ToBitmap();
                case iconType.Question:
                    return SystemIcons.Question.ToBitmap();
                default:
                    return null;
            }
        }
    }
}
