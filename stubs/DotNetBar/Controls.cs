// Stand-in for the DevComponents DotNetBar controls: each is a plain WinForms control with only
// the members that the panels' designer code sets and reads.
using System.Drawing;
using System.Text.RegularExpressions;

namespace DevComponents.DotNetBar
{
    public enum eCornerType
    {
        Square
    }

    public enum eDotNetBarStyle
    {
        StyleManagerControlled,
        Metro
    }

    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
        public string Class { get; set; }
    }

    public class LabelX : System.Windows.Forms.Label
    {
        private readonly ElementStyle _backgroundStyle = new ElementStyle();

        public ElementStyle BackgroundStyle
        {
            get { return _backgroundStyle; }
        }

        public bool WordWrap { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : System.Windows.Forms.CheckBox
    {
        private readonly ElementStyle _backgroundStyle = new ElementStyle();

        public ElementStyle BackgroundStyle
        {
            get { return _backgroundStyle; }
        }

        public Image CheckBoxImageChecked { get; set; }
        public Image CheckBoxImageUnChecked { get; set; }
        public object CheckValue { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool TextVisible { get; set; }

        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        /// <summary>
        /// The text may hold DotNetBar's markup, such as font tags; a plain check box shows the
        /// words alone.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value == null ? null : Regex.Replace(value, "<[^>]*>", ""); }
        }
    }

    public class TextBoxX : System.Windows.Forms.TextBox
    {
        private readonly ElementStyle _border = new ElementStyle();

        public ElementStyle Border
        {
            get { return _border; }
        }

        public Color DisabledBackColor { get; set; }
        public bool PreventEnterBeep { get; set; }
    }
}
