// Stand-in for the DevExpress WinForms suite: the layout control, which places its controls where its items say.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Panel, ISupportInitialize
    {
        /// <summary>
        /// Root stays null until it is assigned in this stub, unlike DevExpress, whose layout
        /// control creates its root group itself.
        /// </summary>
        public LayoutControlGroup Root { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        // Items on the right edge grow in width; the tallest growing items take the extra height and push the items below them down.
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Root == null || Root.Items.Count == 0)
                return;
            var offset = Root.Padding?.Left ?? 10;
            var right = Root.Items.Max(i => i.Location.X + i.Size.Width);
            var bottom = Root.Items.Max(i => i.Location.Y + i.Size.Height);
            var dx = ClientSize.Width - 2 * offset - right;
            var dy = ClientSize.Height - 2 * offset - bottom;
            var tallest = Root.Items.Where(CanGrowInHeight).OrderByDescending(i => i.Size.Height).FirstOrDefault();
            var growingBottom = tallest == null ? int.MaxValue : tallest.Location.Y + tallest.Size.Height;
            // Only items held directly by Root that have a control get placed. Nested groups are
            // not laid out and no item captions are drawn, unlike DevExpress.
            foreach (var item in Root.Items.OfType<LayoutControlItem>().Where(i => i.Control != null))
            {
                var bounds = new Rectangle(item.Location, item.Size);
                if (bounds.Right == right)
                    bounds.Width += dx;
                if (CanGrowInHeight(item) && bounds.Top == tallest.Location.Y && bounds.Bottom == growingBottom)
                    bounds.Height += dy;
                else if (bounds.Top >= growingBottom)
                    bounds.Y += dy;
                bounds.Offset(offset, offset);
                bounds.Inflate(-2, -2);
                if (item.Control is LabelControl { AutoSizeMode: LabelAutoSizeMode.Vertical } label)
                    bounds.Height = Math.Max(bounds.Height, label.GetFittingHeight(bounds.Width));
                item.Control.Bounds = bounds;
            }
        }

        private static bool CanGrowInHeight(BaseLayoutItem item) =>
            !(item is LayoutControlItem layoutItem && (layoutItem.Control is SimpleButton || layoutItem.Control is LabelControl || layoutItem.Control is TextBox { Multiline: false }));
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; }
        public bool AllowHotTrack { get; set; }
        public string Text { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutItemCollection Items { get; } = new LayoutItemCollection();
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; }
        public Utils.Padding Padding { get; set; }
    }

    public class LayoutItemCollection : List<BaseLayoutItem>
    {
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public class Padding
    {
        /// <summary>
        /// This stub keeps only the left value and drops right, top and bottom, unlike DevExpress,
        /// which keeps all four sides.
        /// </summary>
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
        }

        public int Left { get; }
    }
}
