/*
 * Derives a TextBox that adds nothing beyond a component container: the constructor builds the
 * container, OnPaint only defers to TextBox, and Dispose releases the container before the base
 * control.
 */
namespace SkinControl.SkinControl.SkinControls.SkinGlassButton
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class SkinComBox : TextBox
    {
        // Fields
        private IContainer components;

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkinComBox()
        {
            InitializeComponent();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(Boolean disposing)
        {
            // disposing is false when called from a finalizer, where managed objects such as the
            // container must not be touched.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
