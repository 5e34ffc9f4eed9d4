using System;
using System.Windows.Forms;

namespace FlowMeter.UI.Common
{
    /// <summary>
    /// Drop-down list that paints its items itself when DrawMode is OwnerDrawFixed; each item shows
    /// the text of its DisplayMember.
    /// </summary>
    public class ExComboBox : ComboBox
    {
        /// <summary>
        /// Mono binds the DataSource only when the binding context changes, not when the box joins
        /// a form that already has one, so the items are bound here then.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (DataSource != null && Items.Count == 0 && BindingContext != null)
                OnBindingContextChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Paints the background, the item text and the focus frame of one item.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
