/*
 * Holds the state of one drop-down menu entry: a selection flag, a display string, a separate
 * value string and a Rectangle, each behind a get/set property. The setters do no checks and raise
 * no events or repaint, so changing IsSelect or Rectang has no visible effect until the owning
 * code draws again.
 */
namespace SkinControl.SkinControl.SkinControls.SkinDropDownMenu
{
    // Type: SkinControl.SkinControl.SkinControls.SkinDropDownMenu.SkinDropDownMenuItem
    using System.Drawing;
    using System.Runtime.CompilerServices;

    public class SkinDropDownMenuItem
    {
        // Fields
        private bool isSelect;
        private string text;
        private string value;
        /// <summary>
        /// Rectang is stored exactly as given; nothing here keeps it in step with Text or with any
        /// layout.
        /// </summary>
        private Rectangle rectang;

        // Properties
        public bool IsSelect
        {
            // NoInlining stops the JIT from inlining this accessor, so each call stays a real
            // method call; every member of this class carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isSelect;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                isSelect = value;
            }
        }

        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                text = value;
            }
        }

        public string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // this.value names the field; the bare value is the setter's implicit parameter,
                // which would otherwise hide the field of the same name.
                this.value = value;
            }
        }

        public Rectangle Rectang
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return rectang;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                rectang = value;
            }
        }

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkinDropDownMenuItem()
        {
        }
    }
}
